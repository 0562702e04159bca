/*
 * Holds the inputs for a coverage information query: the policy, the coverage product code (Base
 * unless set), and whether to fill in amounts.
 */
using FendeVan.Core.Models.Constants;

namespace FendeVan.Core.Workflows.V2.Coverages.Queries.Common
{
    public class CoverageInformationQueryRequest
    {
        public int PolicyId { get; set; }
        public CoverageProductCode CoverageProductCode { get; set; } = CoverageProductCode.Base;
        public bool PopulateCoverageAmount { get; set; }
    }
}
