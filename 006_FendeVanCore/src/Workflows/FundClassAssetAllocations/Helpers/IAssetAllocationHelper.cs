using FendeVan.Core.Workflows.FundClassAssetAllocations.Queries;
using System.Threading.Tasks;

namespace FendeVan.Core.Workflows.FundClassAssetAllocations.Helpers
{
	/// <summary>
	/// Asset allocation helper interface
	/// </summary>
	public interface IAssetAllocationHelper
	{
		/// <summary>
		/// Update a fund class asset allocation
		/// </summary>
		/// <param name="fundClassAssetAllocationInformation"></param>
		/// <returns></returns>
		Task UpdateFundClassAssetAllocation(FundClassAssetAllocationInformation fundClassAssetAllocationInformation);
	}
};
