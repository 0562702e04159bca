/*
 * Carries an identifier and coverage product code together with a coverage id that may be null.
 */
using FendeVan.Core.Models.Constants;

namespace VALVIVIO.IPA.Service.Core.Models.Workflows.CovOptions.Queries
{
    public class CoBenefitInfo
    {
        public string UniqueIdentifier { get; set; }
        public CoverageProductCode ProductCode { get; set; }
        public int? CoverageId { get; set; }
    }
}
