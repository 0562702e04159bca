using FendeVan.Clients.Quanedor.Core.Types.Enums;
using FendeVan.Core.Models.Constants;
using PolicyProductType = FendeVan.Clients.Quanedor.Core.Types.Enums.PolicyProductType;  // both enums are imported; VALVIVIO code means Quanedor's

namespace VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Requete
{
    /// <summary>
    /// Only ProtectionId always holds a value, and the other four inputs are nullable and may
    /// arrive unset.
    /// </summary>
    public class ObtenirAgeEquivalentRequete
    {
        /// <summary>
        /// Identifiant de la protection.
        /// </summary>
        public int ProtectionId { get; set; }
        /// <summary>
        /// La famille du produit.
        /// </summary>
        public PolicyProductType? Famille { get; set; }
        /// <summary>
        /// Le produit pour lequel on désire déterminer l'âge équivalent.
        /// </summary>
        public CoverageProductCode? ProducCode { get; set; }
        /// <summary>
        /// Le type d'assuré sélectionné.
        /// </summary>
        public CoverageLivesType? CoverageLivesType { get; set; }
        /// <summary>
        /// Indique si la protection en cours est une protection en cotation spéciale.
        /// </summary>
        public bool? ProtectionEstCotationSpeciale { get; set; }
    }
}
