using System.Collections.Generic;
using FendeVan.Core.Models;
using FendeVan.Core.Models.ACORD2;

namespace FendeVan.Core.Workflows.PolicyProducts.Helpers.IncomePayoutProductOptions
{
	/// <summary>
	/// Used to help with the retrieval of the income payout product option products
	/// </summary>
	public interface IIncomePayoutProductOptionHelper
	{
		/// <summary>
		/// Used to retrieve all of the available income payout product options
		/// </summary>
		/// <param name="inputPolicyProduct"></param>
		/// <returns></returns>
		List<IncomePayoutProductOption> RetrieveAllAvailableIncomePayoutProductOptions(PolicyProduct inputPolicyProduct = null);

		/// <summary>
		/// Used to retrieve all of the applicable income payout product options for the provided annuity
		/// </summary>
		/// <param name="annuityEntity"></param>
		/// <param name="inputPolicyProduct"></param>
		/// <returns></returns>
		List<IncomePayoutProductOption> RetrieveApplicableIncomePayoutProductOptionsForAnnuity(Annuity annuityEntity,
			PolicyProduct inputPolicyProduct = null);
	}
}
