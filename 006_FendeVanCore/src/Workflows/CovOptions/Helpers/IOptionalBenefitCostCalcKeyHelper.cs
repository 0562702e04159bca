using FendeVan.Core.Models;
using FendeVan.Core.Engines.Illustration.Responses.DataProviders;

#nullable enable

namespace FendeVan.Core.Workflows.CovOptions.Helpers
{
    /// <summary>
    /// Calc key helper interface
    /// </summary>
    public interface IOptionalBenefitCostCalcKeyHelper
    {
        /// <summary>
        /// Get calcKey for optional benefit cost
        /// </summary>
        /// <param name="optionalBenefit"></param>
        /// <returns></returns>
        DataItemHeader GetOptionalBenefitCostCalcKey(Coverage optionalBenefit);
    }
}
