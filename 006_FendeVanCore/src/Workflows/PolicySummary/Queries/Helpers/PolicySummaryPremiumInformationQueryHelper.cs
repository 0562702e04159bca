/*
 * Builds a coverage's premium option text by passing the policy's product code and the coverage's
 * identifier to the static AutoMapper map from CoverageProductInfo to string. The coverage's
 * Policy must be loaded.
 */
using AutoMapper;
using FendeVan.Core.Models;
using FendeVan.Core.Workflows.PolicyProducts.Common;
using FendeVan.Core.Workflows.PolicyProducts.Extensions;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;

namespace FendeVan.Core.Workflows.PolicySummary.Queries.Helpers;

[Bind]
public class PolicySummaryPremiumInformationQueryHelper : IPolicySummaryPremiumInformationQueryHelper
{
	public string GetPremiumOptionString(Coverage coverage)
	{
		return Mapper.Map<CoverageProductInfo, string>(new CoverageProductInfo
		{
			PolicyProductCode = coverage.Policy.PolicyProductCode,
			CoverageProductIdentifier = coverage.CoverageProductIdentifier()
		});
	}
}
