using FendeVan.Core.Models.Constants;
using FendeVan.Core.Workflows.CovOptions.Helpers.Information;

#nullable enable

namespace FendeVan.Core.Workflows.CovOptions.Helpers
{
    /// <summary>
    /// GetOptionalBenefitCalcKeyHelper interface
    /// </summary>
    public interface IGetOptionalBenefitCalcKeyHelper
    {
        /// <summary>
        /// Get optional benefit calc key
        /// </summary>
        /// <param name="coverageProductCode"></param>
        /// <returns></returns>
        string GetOptionalBenefitCalcKey(CoverageProductCode coverageProductCode);
    }
};
