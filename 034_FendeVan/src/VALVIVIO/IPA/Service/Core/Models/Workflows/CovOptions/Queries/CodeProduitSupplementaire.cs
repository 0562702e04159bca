/*
 * Carries a sequence kept as a string, an IPARegime value and a coverage product code.
 */
using FendeVan.Core.Models.Constants;

namespace VALVIVIO.IPA.Service.Core.Models.Workflows.CovOptions.Queries
{
    public class CodeProduitSupplementaire
    {
        public string Sequence { get; set; }
        public string IPARegime { get; set; }
        public CoverageProductCode ProductCode { get; set; }
    }
}
