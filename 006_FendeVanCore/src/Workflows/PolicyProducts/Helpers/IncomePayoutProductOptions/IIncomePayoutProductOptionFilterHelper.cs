using System.Collections.Generic;
using FendeVan.Core.Models;
using FendeVan.Core.Models.ACORD2;
using FendeVan.Core.Models.Constants;

namespace FendeVan.Core.Workflows.PolicyProducts.Helpers.IncomePayoutProductOptions
{
	/// <summary>
	/// Used to filter the list of split options
	/// </summary>
	public interface IIncomePayoutProductOptionFilterHelper
	{
		/// <summary>
		/// Used to filter the provided list by the annuity information
		/// </summary>
		/// <param name="list"></param>
		/// <param name="annuityEntity"></param>
		/// <param name="jurisdiction"></param>
		/// <returns></returns>
		List<IncomePayoutProductOption> FilterByAnnuityInformation(List<IncomePayoutProductOption> list, Annuity annuityEntity, string jurisdiction);

		/// <summary>
		/// Used to filter the provided list by the insured info
		/// </summary>
		/// <param name="list"></param>
		/// <param name="policyEntity"></param>
		/// <returns></returns>
		List<IncomePayoutProductOption> FilterByInsuredInformation(List<IncomePayoutProductOption> list, Policy policyEntity);

		/// <summary>
		/// Used to filter the provided list by the annuity lives type
		/// </summary>
		/// <param name="list"></param>
		/// <param name="annuityLivesType"></param>
		/// <returns></returns>
		List<IncomePayoutProductOption> FilterByLivesType(List<IncomePayoutProductOption> list, AnnuityLivesType annuityLivesType);
	}
}
