/*
 * Finds the insured configuration that lists a given role code, reading it from the policy
 * product's configuration section. The first Get uses the passed policy product or the current one
 * and returns null if the insured list is missing or empty. Otherwise it delegates to the list
 * overload, which returns the first matching entry or null.
 */
using System.Linq;
using FendeVan.Core.Models.ACORD2;
using FendeVan.Core.Models.ACORD2.Extensions;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Repositories.Services;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;

namespace FendeVan.Core.Workflows.V2.PolicyProducts.Configurations.Insureds
{
	[Bind]
	public class InsuredConfigurationHelper: IInsuredConfigurationHelper
	{
		#region dependencies

		private readonly ICurrentInformationService _currentInformationService;

		public InsuredConfigurationHelper(ICurrentInformationService currentInformationService)
		{
			_currentInformationService = currentInformationService;
		}

		#endregion

		public InsuredConfiguration Get(RoleCodeType roleCodeType, PolicyProduct policyProduct = null)
		{
			policyProduct = policyProduct ?? _currentInformationService.GetPolicyProduct();
			var insuredConfigurationList = ((PolicyProductOLifEExtension) policyProduct.OLifEExtension).PolicyProductConfiguration.PolicyConfigurationSection?.InsuredConfigurationList;

			if (insuredConfigurationList == null || !insuredConfigurationList.Any())
				return null;

			return Get(roleCodeType, insuredConfigurationList);
		}

		public InsuredConfiguration Get(RoleCodeType roleCodeType, System.Collections.Generic.List<InsuredConfiguration> insuredConfigurationList)
		{
			if (!insuredConfigurationList.Any())
				return null;

			// An entry matches when any of its role code options equals the role, and the earliest
			// match in list order wins. Every entry checked needs a non-null option list, because
			// Any throws on null.
			return insuredConfigurationList.Where(x => x.RoleCodeTypeOptionList.Any(y => y.RoleCodeType == roleCodeType)).FirstOrDefault();
		}
	}
}
