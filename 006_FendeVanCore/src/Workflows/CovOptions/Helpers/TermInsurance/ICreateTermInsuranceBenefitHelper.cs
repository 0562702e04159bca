using FendeVan.Core.Models;
using FendeVan.Core.Models.DatabaseContexts;
using System.Threading.Tasks;

namespace FendeVan.Core.Workflows.CovOptions.Helpers.TermInsurance
{
    /// <summary>
    /// Create term insurance benefit helper interface
    /// </summary>
    public interface ICreateTermInsuranceBenefitHelper
    {
        /// <summary>
        /// Create term insurance benefit coverage if not exists.
        /// </summary>
        /// <param name="policyId"></param>
        /// <param name="clientId"></param>
        /// <param name="parentInsuredId"></param>
        /// <returns></returns>
        Task<Coverage> CreateTermInsuranceBenefit(int policyId, int clientId, int? parentInsuredId, IFendeVanDbContext dbContext = null);
    }
}
