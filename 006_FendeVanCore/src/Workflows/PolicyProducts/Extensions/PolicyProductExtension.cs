/*
 * Reads a policy product's configuration by casting its OLifE extension to the policy product
 * extension type, and derives the group code from that configuration.
 */
using FendeVan.Core.Models.ACORD2;
using FendeVan.Core.Models.Constants;

namespace FendeVan.Core.Workflows.PolicyProducts.Extensions
{
    public static class PolicyProductExtension
    {
        public static PolicyProductGroupCode GetPolicyProductGroupCode(this PolicyProduct policyProduct)
        {
            return GetPolicyProductConfiguration(policyProduct).PolicyProductGroupCode;
        }
        public static Models.ACORD2.Extensions.PolicyProductConfiguration GetPolicyProductConfiguration(this PolicyProduct policyProduct)
        {
            // The cast throws InvalidCastException if OLifEExtension holds any other extension
            // type.
            return ((Models.ACORD2.Extensions.PolicyProductOLifEExtension)policyProduct.OLifEExtension).PolicyProductConfiguration;
        }
    }
}
