/*
 * One asset allocation type within a fund class, linked back to its parent through FundClassId and
 * the FundClass reference.
 */
using FendeVan.Core.Models.Constants;

namespace FendeVan.Core.Models
{
    public class FundClassAssetAllocation
    {
        public int FundClassAssetAllocationId { get; set; }
        public FundClassAssetAllocationType FundClassAssetAllocationType { get; set; }
        public int FundClassId { get; set; }

        public virtual FundClass FundClass { get; set; }
    }
}
