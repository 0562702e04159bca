using FendeVan.Core.Models.Constants;

namespace VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity
{
    /// <summary>
    /// Interface de l'entité de l'option
    /// </summary>
    public interface IOption
    {
        /// <summary>
        /// Montant de l'option
        /// </summary>
        decimal? Montant { get; set; }

        /// <summary>
        /// Pourcentage de la surprime de l'option
        /// </summary>
        int? PourcentageSurprimePrime { get; set; }

        /// <summary>
        /// Identifiant unique de la protection
        /// </summary>
        int? ProtectionId { get; set; }

        /// <summary>
        /// Période de prolongation de l'option
        /// </summary>
        string PeriodeProlongation { get; set; }

        /// <summary>
        /// Code produit supplémentaire de l'option
        /// </summary>
        CoverageProductCode? CodeProduitSupplementaire { get; set; }
    }
}
