using System.Collections.Generic;
using System.Threading.Tasks;
using FendeVan.Core.Models;
using FendeVan.Core.Models.ACORD2;

namespace FendeVan.Core.Workflows.PolicyProducts.Managers.IncomePayoutProductOptions
{
	/// <summary>
	/// The interface used to define the methods pertaining to the retrieval of the income payout product option products
	/// </summary>
	public interface IIncomePayoutProductOptionManager
	{
		/// <summary>
		/// Used to retrieve all the available income payout product options
		/// </summary>
		/// <returns></returns>
		List<IncomePayoutProductOption> AllAvailableIncomePayoutProductOptions();

		/// <summary>
		/// Used to retrieve the applicable income payout product options for the provided annuity entity
		/// </summary>
		/// <param name="annuityId"></param>
		/// <returns></returns>
		List<IncomePayoutProductOption> RetrieveApplicableIncomePayoutProductOptionsForAnnuity(int annuityId);

		/// <summary>
		/// Used to retrieve the applicable income payout product options for the provided annuity entity
		/// </summary>
		/// <param name="annuityId"></param>
		/// <returns></returns>
		Task<List<IncomePayoutProductOption>> RetrieveApplicableIncomePayoutProductOptionsForAnnuityAsync(int annuityId);

		/// <summary>
		/// Used to retrieve the applicable income payout product options for the provided annuity entity
		/// </summary>
		/// <param name="annuityEntity"></param>
		/// <returns></returns>
		List<IncomePayoutProductOption> RetrieveApplicableIncomePayoutProductOptionsForAnnuity(Annuity annuityEntity);
	}
}
