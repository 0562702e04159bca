using System.Collections.Generic;
using FendeVan.Clients.Quanedor.Core.Types.Enums;
using MessageSeverity = FendeVan.Clients.Quanedor.Web.Types.UIEnums.MessageSeverity;
using MessageType = FendeVan.Clients.Quanedor.Web.Types.UIEnums.MessageType;

namespace FendeVan.Clients.Quanedor.Web.Models
{
    /// <summary>
    /// Message shown in the case summary's message zone, mapped from a validation message.
    /// </summary>
    public class CaseSummaryMessageViewModel
    {
        public CaseSummaryMessageViewModel()
        {
            Message = string.Empty;
            Subtext = string.Empty;
            Tag = string.Empty;
            EntityDescription = string.Empty;
            ValidationGroup = string.Empty;
            Limits = new List<string>();
        }

        /// <summary>
        /// Clé du message de validation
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
        /// Entité concernée
        /// </summary>
        public IPAEntityType Entity { get; set; }

        /// <summary>
        /// Identifiant de l'entité impactée
        /// </summary>
        public int? EntityID { get; set; }

        /// <summary>
        /// Index sur la page de l'entité impactée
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

        /// <summary>
        /// Identifiant du message dans la page: entité, identifiant de l'entité et clé
        /// ("Coverage_4_Cle"), le préfixe que les retraits de messages d'une entité visent.
        /// </summary>
        public string IdMessage
        {
            get { return string.Format("{0}_{1}_{2}", Entity, EntityID, Key); }
        }
    }
}
