using FendeVan.Clients.Quanedor.Web.Types.UIEnums;
using System.Collections.Generic;

namespace FendeVan.Clients.Quanedor.Web.Models
{
    public class ValidationMessageViewModel
    {
        /// <summary>
        /// The string fields and Limits start empty rather than null, so views can use them
        /// directly. Key is left null.
        /// </summary>
        public ValidationMessageViewModel()
        {
            Message = string.Empty;
            Subtext = string.Empty;
            Tag = string.Empty;
            EntityDescription = string.Empty;
            ValidationGroup = string.Empty;
            // Starts empty so callers can add limits without a null check.
            Limits = new List<string>();
        }

        /// <summary>
        /// Clé unique (ID message + ID de l'entité qui est impactée)
        /// </summary>
        public string Key { get; set; }

        /// <summary>
        /// Type du message
        /// </summary>
        public MessageType Type { get; set; }

        /// <summary>
        /// Sévérité du message
        /// </summary>
        public MessageSeverity Severity { get; set; }

        /// <summary>
        /// Phrase explicative
        /// </summary>
        public string Message { get; set; }

        /// <summary>
        /// Ajout au nom de l'entité si ajout nécessaire
        /// </summary>
        public string Subtext { get; set; }

        /// <summary>
        /// Tag du message
        /// </summary>
        public string Tag { get; set; }

        /// <summary>
        /// Entitée concernée
        /// </summary>
        public PlanDesignEntity Entity { get; set; }

        /// <summary>
        /// Identifiant de l'entité impactée
        /// </summary>
        public int? EntityID { get; set; }

        /// <summary>
        /// Index sur a page de l'entité impactée
        /// </summary>
        public int? EntityIndex { get; set; }

        /// <summary>
        /// Description identifiante de l'entité
        /// </summary>
        public string EntityDescription { get; set; }

        /// <summary>
        /// Les limites liées par le message
        /// </summary>
        public List<string> Limits { get; set; }

        /// <summary>
        /// Champ spécifique de validation
        /// </summary>
        public string ValidationGroup { get; set; }
    }
}
