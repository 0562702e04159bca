/*
 * Looks up the configuration for one coverage product code. The source is either a policy product,
 * which may be omitted, or a list of configurations the caller already holds.
 */
using FendeVan.Core.Models.ACORD2;
using FendeVan.Core.Models.ACORD2.Extensions;
using FendeVan.Core.Models.Constants;
using System.Collections.Generic;

namespace FendeVan.Core.Workflows.V2.PolicyProducts.Configurations.Coverages
{
    public interface ICoverageConfigurationHelper
    {
        CoverageConfiguration Get(CoverageProductCode productCode, PolicyProduct policyProduct = null);
        CoverageConfiguration Get(CoverageProductCode productCode, List<CoverageConfiguration> coverageConfigurationList);
    }
}
