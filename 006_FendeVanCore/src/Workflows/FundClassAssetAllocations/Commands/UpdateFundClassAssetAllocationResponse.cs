/*
 * Response of the single allocation update; its handler leaves FundClassAssetAllocationId unset.
 */
using FendeVan.Core.Workflows.Common.Responses;
 
namespace FendeVan.Core.Workflows.FundClassAssetAllocations.Commands
{
    public class UpdateFundClassAssetAllocationResponse : CommandResponse
    {
        public int? FundClassAssetAllocationId { get; set; }
    }
}
