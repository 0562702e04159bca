/*
 * Async ShortBus request for fund class asset allocations, keyed by a public annuity id field.
 */
using ShortBus;

namespace FendeVan.Core.Workflows.FundClassAssetAllocations.Queries
{
    public class RetrieveFundClassAssetAllocationsFromAnnuityQuery : IAsyncRequest<RetrieveFundClassAssetAllocationsFromAnnuityQueryResponse>
    {
        public int AnnuityId;
    }
}
