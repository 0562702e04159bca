/*
 * Looks up the configuration of a coverage code that sits under a parent coverage code. The source
 * is either a policy product, which may be omitted, or a configuration list the caller already
 * holds.
 */
using FendeVan.Core.Models.ACORD2;
using FendeVan.Core.Models.ACORD2.Extensions;
using FendeVan.Core.Models.Constants;
using System.Collections.Generic;

namespace FendeVan.Core.Workflows.V2.PolicyProducts.Configurations.Coverages
{
    public interface ICovOptionConfigurationHelper
    {
        CoverageConfiguration Get(CoverageProductCode productCode, CoverageProductCode parentProductCode, PolicyProduct policyProduct = null);
        /// <summary>
        /// Overload that takes a ready list of configurations in place of the policy product.
        /// </summary>
        CoverageConfiguration Get(CoverageProductCode productCode, CoverageProductCode parentProductCode, List<CoverageConfiguration> coverageConfigurationList);
    }
}
