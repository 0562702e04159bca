/*
 * Input for adding an option under a parent protection on a policy, with product code, insured,
 * payment term, notification and special-quotation flags, and optional extras.
 */
using FendeVan.Core.Models.Constants;

namespace VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Requete
{
    public class AjouterOptionRequete
    {
        public int PoliceId { get; set; }
        public int ProtectionParentId { get; set; }
        public CoverageProductCode CodeProduit { get; set; }
        public int AssureId { get; set; }
        public int EcheancePaiementPrime { get; set; }
        public bool ExecuterNotification { get; set; }
        public bool EstCotationSpeciale { get; set; }
        public int? SurprimePerm { get; set; }
        public string PeriodeProlongation { get; set; }
        public CoverageProductCode? CodeProduitSupplementaire { get; set; }
        public InsuredType? TypeAssure { get; set; }
        /// <summary>
        /// Defaults to CoverageType.NonApplicable when the caller does not set it.
        /// </summary>
        public CoverageType TypeProduit { get; set; } = CoverageType.NonApplicable;
    }
}
