/*
 * Query response that adds premium offset information to the shared QueryResponse base.
 */
using FendeVan.Core.Workflows.PremiumOffset.Common;
using FendeVan.Core.Workflows.Common.Responses;

namespace FendeVan.Core.Workflows.PremiumOffset.Queries.WholeLife
{
    public class PremiumOffsetQueryResponse : QueryResponse
    {
        public PremiumOffsetInformation PremiumOffsetInformation { get; set; }
    }
}
