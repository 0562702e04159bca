using FendeVan.Core.Models.Constants;
using FendeVan.Clients.Quanedor.Web.Types.UIEnums;

namespace FendeVan.Clients.Quanedor.Web.Models
{
    /// <summary>
    /// Représente les informations d'un assuré d'une protection
    /// </summary>
    public class InfoAssureViewModel
    {
        /// <summary>
        /// Id de l'assuré
        /// </summary>
        public int AssureId { get; set; }

        /// <summary>
        /// Classe de tarification de l'assuré
        /// </summary>
        public string Classe { get; set; }

        /// <summary>
        /// Âge de l'assuré
        /// </summary>
        public int Age { get; set; }

        /// <summary>
        /// Sexe de l'assuré
        /// </summary>
        public string Sexe { get; set; }

        /// <summary>
        /// Statut fumeur de l'assuré
        /// </summary>
        public StatutFumeurAbrg Statut { get; set; }

        /// <summary>
        /// Indique si l'assuré possède une surprime
        /// </summary>
        public bool PossedeSurprime { get; set; }

        /// <summary>
        /// Surprime permanente (pourcentage)
        /// </summary>
        public int? SurprimePermanante { get; set; }

        /// <summary>
        /// Montant de la surprime temporaire
        /// </summary>
        public decimal? SurprimeTemporaireMontant { get; set; }

        /// <summary>
        /// Durée de la surprime temporaire
        /// </summary>
        public int? SurprimeTemporaireDuree { get; set; }

        /// <summary>
        /// Type de l'assuré
        /// </summary>
        public InsuredType TypeAssure { get; set; }
    }
}
