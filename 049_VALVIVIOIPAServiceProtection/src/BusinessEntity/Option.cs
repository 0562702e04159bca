/*
 * Describes one change to a coverage option: target protection id, amount, surcharge percentage,
 * extension period and supplementary product code, each of which may be left unset.
 */
using VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity;
using FendeVan.Core.Models.Constants;

namespace VALVIVIO.IPA.Service.Protection.BusinessEntity
{
    public class Option : IOption
    {
        public int? ProtectionId { get; set; }
        public decimal? Montant { get; set; }
        public int? PourcentageSurprimePrime { get; set; }
        public string PeriodeProlongation { get; set; }
        public CoverageProductCode? CodeProduitSupplementaire { get; set; }
    }
}
