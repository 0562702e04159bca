/*
 * Holds allocation information for an annuity with one slot per fund class kind, and defines the
 * information type used by the allocation query and update commands.
 */
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Workflows.Common.Responses;

namespace FendeVan.Core.Workflows.FundClassAssetAllocations.Queries
{
    public class RetrieveFundClassAssetAllocationsFromAnnuityQueryResponse : QueryResponse
    {
        public FundClassAssetAllocationInformation InvestmentFundClassInformation { get; set; }
        public FundClassAssetAllocationInformation EstateFundClassInformation { get; set; }
        public FundClassAssetAllocationInformation IncomeFundClassInformation { get; set; }
    }
    /// <summary>
    /// Used both to return allocations and as input to the update commands. The update path reads
    /// only FundClassAssetAllocationId and FundClassAssetAllocationType.
    /// </summary>
    public class FundClassAssetAllocationInformation
    {
        public int FundClassId { get; set; }
        public int FundClassAssetAllocationId { get; set; }
        public FundClassAssetAllocationType FundClassAssetAllocationType { get; set; }
        public FundClassType FundClassType { get; set; }
        public bool FundClassAssetAllocationVisible { get; set; }
    }
}
