using System.Threading.Tasks;

namespace FendeVan.Core.Workflows.CovOptions.Helpers
{
    /// <summary>
    /// LTCCOAmountsHelper interface
    /// </summary>
    public interface ILTCCOAmountsHelper
    {
        /// <summary>
        /// Get weekly benefit amount
        /// </summary>
        /// <param name="policyId"></param>
        /// <returns></returns>
        Task<decimal?> GetWeeklyBenefitAmount(int policyId);

        /// <summary>
        /// Get conversion amount
        /// </summary>
        /// <param name="policyId"></param>
        /// <returns></returns>
        Task<decimal?> GetConversionAmount(int policyId);
    }
};
