using FendeVan.Core.Models;
using System.Threading.Tasks;

#nullable enable

namespace FendeVan.Core.Workflows.CovOptions.Helpers.TermInsurance
{
    /// <summary>
    /// TermInsuranceBenefitCostHelper interface
    /// </summary>
    public interface ITermInsuranceBenefitCostHelper
    {
        /// <summary>
        /// Get term insurance cost
        /// </summary>
        /// <param name="policyId"></param>
        /// <param name="termInsurance"></param>
        /// <returns></returns>
        Task<decimal> GetTermInsuranceCost(int policyId, Coverage? termInsurance);
    }
};
