using System.Collections.Generic;
using System.Linq;
using FendeVan.Core.Models;
using FendeVan.Core.Models.ACORD2;
using FendeVan.Core.Repositories.Services;
using FendeVan.Core.Workflows.PolicyProducts.Helpers.IncomePayoutProductOptions;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;

namespace FendeVan.Core.Workflows.PolicyProducts.Helpers.CertainPeriods
{
	[Bind]
	public class CertainPeriodHelper : ICertainPeriodHelper
	{
		private readonly IIncomePayoutProductOptionHelper _incomePayoutProductOptionHelper;
		/// <summary>
		/// The Current Information Threadsafe Service.
		/// </summary>
		private readonly ICurrentInformationService _currentInformationService;

		/// <summary>
		/// Constructor of the CertainPeriodHelper.
		/// </summary>
		/// <param name="currentInformationService">The Current Information Threadsafe Service.</param>
		/// <param name="incomePayoutProductOptionHelper">The incomePayoutProductOptionHelper</param>
		public CertainPeriodHelper(ICurrentInformationService currentInformationService, IIncomePayoutProductOptionHelper incomePayoutProductOptionHelper)
		{
			_incomePayoutProductOptionHelper = incomePayoutProductOptionHelper;
			_currentInformationService = currentInformationService;
		}

        /// <summary>
        /// Retrieves all available certain periods for all annuities in the current policy.
        /// </summary>
        /// <param name="inputPolicyProduct">The Policy Product in which the certain periods will be searched. If null, the current poliy product will be used.</param>
        /// <returns>A list of certain periods (in months) that are available for all the annuities of the current policy.</returns>
		public List<int> AllAvailableCertainPeriods(PolicyProduct inputPolicyProduct = null)
		{
			var currentPolicyProduct = inputPolicyProduct ?? _currentInformationService.GetPolicyProduct();
			var retList = new List<int>();
			// Collects periods from every available payout option, skipping options with an empty
			// period list.
			foreach (var certainPeriod in _incomePayoutProductOptionHelper
				.RetrieveAllAvailableIncomePayoutProductOptions(currentPolicyProduct)
				.Where(x => x.PeriodCertainCCList.Any())
				.SelectMany(option => option.PeriodCertainCCList)
				.Select(x => x.PeriodCertainPeriods))
			{
				// Removes duplicate periods while keeping first-seen order; the search is linear,
				// so cost grows with the square of the number of periods.
				if (!retList.Any(x => x == certainPeriod))
				{
					retList.Add(certainPeriod);
				}
			}
			return retList;
		}

        /// <summary>
        /// Retrieves available certain periods for a specific Annuity entity in the current policy.
        /// </summary>
        /// <param name="annuityEntity">The annuity Intity in which the certain periods will be searched.</param>
        /// <param name="inputPolicyProduct">The Policy Product in which the certain periods will be searched. If null, the current poliy product will be used.</param>
        /// <returns>A list of certain periods (in months) that are available for a specific annuity in the current policy.</returns>
		public List<int> RetrieveApplicableCertainPeriods(Annuity annuityEntity, PolicyProduct inputPolicyProduct = null)
		{
			// A null annuity gives an empty list instead of an exception.
			if (annuityEntity == null)
			{
				return new List<int>();
			}
			var policyProduct = inputPolicyProduct ?? _currentInformationService.GetPolicyProduct();
			var incomePayoutProductOptions = _incomePayoutProductOptionHelper.RetrieveApplicableIncomePayoutProductOptionsForAnnuity(annuityEntity, policyProduct);
			if (!incomePayoutProductOptions.Any())
			{
				return new List<int>();
			}
			// Only the first applicable option's periods are returned; periods offered by any
			// later options are ignored, and duplicates are not removed.
			return incomePayoutProductOptions.First().PeriodCertainCCList.Select(x => x.PeriodCertainPeriods).ToList();
		}
	}
}
