/*
 * Request for the coverage options of one insured, optionally narrowed by a parent coverage
 * product code.
 */
using FendeVan.Core.Models.Constants;
using ShortBus;

namespace FendeVan.Core.Workflows.V2.CovOptions.Queries
{
    public class CovOptionsForInsuredQuery : IAsyncRequest<CovOptionsForInsuredQueryResponse>
    {
        public int InsuredId { get; set; }
        public CoverageProductCode? ParentCoverageProductCode { get; set; }
    }
}
