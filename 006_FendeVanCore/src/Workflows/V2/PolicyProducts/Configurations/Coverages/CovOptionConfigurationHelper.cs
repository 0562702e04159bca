/*
 * Looks up the cov option configuration for a coverage product code under a parent product code,
 * taken from the policy product's configuration section. The first Get uses the given policy
 * product or the current one, returns null when the cov option list is missing or empty, and
 * otherwise hands the list to the second Get. The second Get applies the match and returns the
 * first hit or null.
 */
using System.Linq;
using FendeVan.Core.Models.ACORD2;
using FendeVan.Core.Models.ACORD2.Extensions;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Repositories.Services;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;

namespace FendeVan.Core.Workflows.V2.PolicyProducts.Configurations.Coverages
{
	[Bind]
	public class CovOptionConfigurationHelper: ICovOptionConfigurationHelper
	{
		#region dependencies

		private readonly ICurrentInformationService _currentInformationService;

		public CovOptionConfigurationHelper(ICurrentInformationService currentInformationService)
		{
			_currentInformationService = currentInformationService;
		}

		#endregion

		public CoverageConfiguration Get(CoverageProductCode productCode, CoverageProductCode parentProductCode, PolicyProduct policyProduct = null)
		{
			// The explicit cast below throws if the extension is not a
			// PolicyProductOLifEExtension.
			policyProduct = policyProduct ?? _currentInformationService.GetPolicyProduct();
			var covOptionConfigurationList = ((PolicyProductOLifEExtension) policyProduct.OLifEExtension).PolicyProductConfiguration.PolicyConfigurationSection?.CovOptionConfigurationList;

			if (covOptionConfigurationList == null || !covOptionConfigurationList.Any())
				return null;

			return Get(productCode, parentProductCode, covOptionConfigurationList);
		}

		public CoverageConfiguration Get(CoverageProductCode productCode, CoverageProductCode parentProductCode, System.Collections.Generic.List<CoverageConfiguration> covOptionConfigurationList)
		{
			// The list must not be null here, since only the overload above checks for null.
			if (!covOptionConfigurationList.Any())
				return null;

			// An entry with no parent code matches every parent, so list order decides the result:
			// with [X without parent, X under P], a lookup of X under P returns the first entry.
			return
				covOptionConfigurationList.Where(x => x.CoverageType == CoverageType.CovOption
				                                      && (x.ParentCoverageProductCode == null || x.ParentCoverageProductCode == parentProductCode)
				                                      && x.CoverageProductCode == productCode)
				                          .FirstOrDefault();
		}
	}
}
