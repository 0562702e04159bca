/*
 * Looks up the insured configuration for a role code. The source is either an optional policy
 * product or a list of insured configurations the caller supplies.
 */
using FendeVan.Core.Models.ACORD2;
using FendeVan.Core.Models.ACORD2.Extensions;
using FendeVan.Core.Models.Constants;
using System.Collections.Generic;

namespace FendeVan.Core.Workflows.V2.PolicyProducts.Configurations.Insureds
{
    public interface IInsuredConfigurationHelper
    {
        InsuredConfiguration Get(RoleCodeType roleCodeType, PolicyProduct policyProduct = null);
        InsuredConfiguration Get(RoleCodeType roleCodeType, List<InsuredConfiguration> insuredConfigurationList);
    }
}
