using System.Collections.Generic;
using FendeVan.Clients.Quanedor.Web.Types.UIEnums;

namespace FendeVan.Clients.Quanedor.Web.Models
{
    /// <summary>
    /// Message d'une illustration rendu à la page (code et texte du message, entité visée).
    /// </summary>
    public class MessageViewModel
    {
        /// <summary>
        /// Code du message ("message.IPA0002")
        /// </summary>
        public string Code { get; set; }

        /// <summary>
        /// Texte du message
        /// </summary>
        public string message { get; set; }

        /// <summary>
        /// Identifiant de l'entité visée
        /// </summary>
        public int? EntityID { get; set; }

        /// <summary>
        /// Identifiant du client ou de la protection visé
        /// </summary>
        public int? IdClientProtection { get; set; }

        /// <summary>
        /// Identifiant de l'illustration
        /// </summary>
        public int? IllustrationID { get; set; }

        /// <summary>
        /// Sévérité du message
        /// </summary>
        public MessageSeverity Severite { get; set; }

        /// <summary>
        /// Paramètres du texte du message
        /// </summary>
        public List<string> Params { get; set; }

        /// <summary>
        /// Nom du champ ou de l'entité visé
        /// </summary>
        public string NomChamp { get; set; }

        /// <summary>
        /// Section du client ou de la protection visée
        /// </summary>
        public string SectionClientProtection { get; set; }
    }
}
