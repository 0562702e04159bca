/*
 * Query result; the list is empty, not null, when the fund class has no allocations.
 */
using System.Collections.Generic;
using FendeVan.Core.Workflows.Common.Responses;

namespace FendeVan.Core.Workflows.FundClassAssetAllocations.Queries
{
    public class FundClassAssetAllocationsQueryResponse : QueryResponse
    {
        public List<FundClassAssetAllocationInformation> FundClassAssetAllocations { get; set; }
    }
}
