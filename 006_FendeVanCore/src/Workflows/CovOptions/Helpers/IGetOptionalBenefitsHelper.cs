using FendeVan.Core.Models.Constants;
using FendeVan.Core.Workflows.CovOptions.Helpers.Information;
using System.Collections.Generic;
using System.Threading.Tasks;

#nullable enable

namespace FendeVan.Core.Workflows.CovOptions.Helpers
{
    /// <summary>
    /// GetOptionalBenefitsHelper interface
    /// </summary>
    public interface IGetOptionalBenefitsHelper
    {
        /// <summary>
        /// Get optional benefits
        /// </summary>
        /// <param name="policyId"></param>
        /// <param name="optionalBenefitUniqueIdentifier"></param>
        /// <returns></returns>
        Task<OptionalBenefitsInformation> GetOptionalBenefits(
            int policyId,
            string optionalBenefitUniqueIdentifier);

        /// <summary>
        /// Get optional benefits
        /// </summary>
        /// <param name="policyId"></param>
        /// <param name="optionalBenefitUniqueIdentifier"></param>
        /// <param name="excludedAvailableProductCodes"></param>
        /// <param name="includedAvailableProductCodes"></param>
        /// <returns></returns>
        Task<OptionalBenefitsInformation> GetOptionalBenefits(
            int policyId,
            string optionalBenefitUniqueIdentifier,
            List<CoverageProductCode> excludedAvailableProductCodes,
            List<CoverageProductCode>? includedAvailableProductCodes);
    }
};
