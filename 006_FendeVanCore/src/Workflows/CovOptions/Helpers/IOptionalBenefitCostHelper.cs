using FendeVan.Core.Models;
using System.Threading.Tasks;

#nullable enable

namespace FendeVan.Core.Workflows.CovOptions.Helpers
{
    /// <summary>
    /// Calc helper interface
    /// </summary>
    public interface IOptionalBenefitCostHelper
    {
        /// <summary>
        /// Get optional benefit cost
        /// </summary>
        /// <param name="policyId"></param>
        /// <param name="optionalBenefit"></param>
        /// <returns></returns>
        Task<decimal> GetOptionalBenefitCost(int policyId, Coverage optionalBenefit);
    }
}
