/*
 * Finds the configuration entry of type Coverage for a coverage product code in the policy
 * product's configuration section. The first Get uses the given policy product or the current one
 * and returns null when the coverage list is missing or empty. Otherwise it passes the list to the
 * second Get, which returns the first matching entry or null.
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
	public class CoverageConfigurationHelper: ICoverageConfigurationHelper
	{
		#region dependencies

		private readonly ICurrentInformationService _currentInformationService;

		public CoverageConfigurationHelper(ICurrentInformationService currentInformationService)
		{
			_currentInformationService = currentInformationService;
		}

		#endregion

		public CoverageConfiguration Get(CoverageProductCode productCode, PolicyProduct policyProduct = null)
		{
			// Without an explicit policy product, the lookup runs against the current one from the
			// information service.
			policyProduct = policyProduct ?? _currentInformationService.GetPolicyProduct();
			var coverageConfigurationList = ((PolicyProductOLifEExtension) policyProduct.OLifEExtension).PolicyProductConfiguration.PolicyConfigurationSection?.CoverageConfigurationList;

			if (coverageConfigurationList == null || !coverageConfigurationList.Any())
				return null;

			return Get(productCode, coverageConfigurationList);
		}

		public CoverageConfiguration Get(CoverageProductCode productCode, System.Collections.Generic.List<CoverageConfiguration> coverageConfigurationList)
		{
			if (!coverageConfigurationList.Any())
				return null;

			// Entries of type CovOption with the same product code are skipped, so this overload
			// never returns a cov option entry.
			return coverageConfigurationList.Where(x => x.CoverageType == CoverageType.Coverage && x.CoverageProductCode == productCode).FirstOrDefault();
		}
	}
}
