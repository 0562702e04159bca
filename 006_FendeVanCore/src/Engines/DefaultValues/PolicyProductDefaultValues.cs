/*
 * Exposes default values taken from the default values section of a policy product's configuration
 * extension. Each property falls back to zero when the product has no such section, or when the
 * parameterless constructor was used. Each property reads the stored section on every access.
 */
using FendeVan.Core.Models.ACORD2;
using FendeVan.Core.Models.ACORD2.Extensions;

namespace FendeVan.Core.Engines.DefaultValues
{
    public class PolicyProductDefaultValues : IDefaultValues
    {
        private DefaultValuesConfiguration DefaultValuesConfiguration { get; set; }

        public PolicyProductDefaultValues()
        {
        }

        public PolicyProductDefaultValues(PolicyProduct policyProduct)
        {
            // The extension is cast directly. A non-PolicyProductOLifEExtension extension throws
            // InvalidCastException, and a null extension throws NullReferenceException on the
            // configuration access.
            DefaultValuesConfiguration = ((PolicyProductOLifEExtension)policyProduct.OLifEExtension).PolicyProductConfiguration.HasDefaultValuesConfiguration ? ((PolicyProductOLifEExtension)policyProduct.OLifEExtension).PolicyProductConfiguration.DefaultValuesConfiguration : null;
        }

        #region IDefaultValues

        /// <summary>
        /// The fallback is zero, not the fixed values in DefaultValues. With no section,
        /// DefaultPolicyFee is 0 rather than 25.
        /// </summary>
        public decimal DefaultPolicyFee => DefaultValuesConfiguration != null ? DefaultValuesConfiguration.DefaultPolicyFee : decimal.Zero;

        public int PermTableRating => DefaultValuesConfiguration != null ? DefaultValuesConfiguration.PermTableRating : 0;

        public int TempFlatExtraDuration => DefaultValuesConfiguration != null ? DefaultValuesConfiguration.TempFlatExtraDuration : 0;

        public decimal DefaultADBBenefit => DefaultValuesConfiguration != null ? DefaultValuesConfiguration.DefaultADBBenefit : decimal.Zero;

        public decimal DefaultBVPBenefit => DefaultValuesConfiguration != null ? DefaultValuesConfiguration.DefaultBVPBenefit : decimal.Zero;

        public decimal DefaultCTBBenefit => DefaultValuesConfiguration != null ? DefaultValuesConfiguration.DefaultCTBBenefit : decimal.Zero;
        public decimal DefaultGIBBenefit => DefaultValuesConfiguration != null ? DefaultValuesConfiguration.DefaultGIBBenefit : decimal.Zero;

        /// <summary>
        /// DefaultMTR follows the same null-to-zero rule as the other properties.
        /// </summary>
        public decimal DefaultMTR => DefaultValuesConfiguration != null ? DefaultValuesConfiguration.DefaultMTR : decimal.Zero;


        #endregion IDefaultValues
    }
}
