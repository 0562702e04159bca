/*
 * Declares one synchronous method that takes an Insured entity plus client, product and
 * product-configuration inputs.
 */
using FendeVan.Core.Models;
using FendeVan.Core.Models.ACORD2;
using FendeVan.Core.Models.ACORD2.Extensions;
using FendeVan.Core.Workflows.Portfolios.Common;


namespace FendeVan.Core.Workflows.Insureds.Helpers
{
    public interface IOverrideInsuredHelper
    {
        /// <summary>
        /// Returns void, so any effect appears only as side effects.
        /// </summary>
        void Override(Insured insuredEntity, ClientInformation clientInformation, PolicyProduct policyProduct, PolicyProductConfiguration policyProductConfiguration);
    }
}
