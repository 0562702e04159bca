/*
 * Supplies the income payout options an annuity product offers, and narrows them for a given
 * annuity by handing the full set, the annuity and its policy's issue state code to a filter
 * helper taken from the kernel. The policy product comes from the argument when given, otherwise
 * from the current-information service.
 */
using FendeVan.Core.Models;
using FendeVan.Core.Models.ACORD2;
using FendeVan.Core.Repositories.Services;
using FendeVan.Shared.Infrastructure.Ninject;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using System.Collections.Generic;
using System.Linq;

namespace FendeVan.Core.Workflows.PolicyProducts.Helpers.IncomePayoutProductOptions
{
	[Bind]
	public class IncomePayoutProductOptionHelper : IIncomePayoutProductOptionHelper
	{
		readonly ICurrentInformationService _currentInformationService;
		readonly IFendeVanKernel _fendeVanKernel;

		public IncomePayoutProductOptionHelper(ICurrentInformationService currentInformationService,
			IFendeVanKernel fendeVanKernel)
		{
			_currentInformationService = currentInformationService;
			_fendeVanKernel = fendeVanKernel;
		}

		#region RetrieveAllAvailableIncomePayoutProductOptions
		public List<IncomePayoutProductOption> RetrieveAllAvailableIncomePayoutProductOptions(PolicyProduct inputPolicyProduct = null)
		{
			var policyProduct = inputPolicyProduct ?? _currentInformationService.GetPolicyProduct();
			// ToList returns a new list, so callers can change it without altering the product's
			// own option list; a missing AnnuityProduct throws here.
			return policyProduct.AnnuityProduct.IncomePayoutProductOptionList.ToList();
		}
		#endregion

		#region RetrieveApplicableIncomePayoutProductOptionsForAnnuity
		public List<IncomePayoutProductOption> RetrieveApplicableIncomePayoutProductOptionsForAnnuity(Annuity annuityEntity,
			PolicyProduct inputPolicyProduct = null)
		{
			// A null annuity yields an empty list before any policy product or filter helper is
			// resolved.
			if (annuityEntity == null)
			{
				return new List<IncomePayoutProductOption>();
			}

			var policyProduct = inputPolicyProduct ?? _currentInformationService.GetPolicyProduct();
			var retrieveAllAvailableIncomePayoutProductOptions = RetrieveAllAvailableIncomePayoutProductOptions(policyProduct);

			// The filter helper is resolved from the kernel on each call instead of being
			// injected.
			var incomePayoutProductOptionFilterHelper = _fendeVanKernel.Get<IIncomePayoutProductOptionFilterHelper>();

			// The issue state comes from the annuity's own policy, so Policy must be loaded on the
			// entity.
			var issueStateCode = annuityEntity.Policy.IssueStateCode;
			return incomePayoutProductOptionFilterHelper.FilterByAnnuityInformation(retrieveAllAvailableIncomePayoutProductOptions, annuityEntity, issueStateCode);
		}
		#endregion
	}
}
