using FendeVan.Core.Engines.Notifications;
using System.Collections.Generic;
using System.Threading.Tasks;

#nullable enable

namespace FendeVan.Core.Workflows.CovOptions.Helpers.TermInsurance
{
    /// <summary>
    /// DeleteTermInsuranceBenefitHelper interface.
    /// </summary>
    public interface IDeleteTermInsuranceBenefitHelper
    {
        /// <summary>
        /// Delete term insurance benefit insured
        /// </summary>
        /// <param name="policyId"></param>
        /// <param name="coverageId"></param>
        /// <param name="parentInsuredId"></param>
        /// <param name="insuredId"></param>
        /// <returns></returns>
        Task<List<BaseNotification>> DeleteTermInsuranceBenefitInsured(int policyId, int coverageId, int insuredId, int? parentInsuredId = null);

        /// <summary>
        /// Delete term insurance benefit
        /// </summary>
        /// <param name="policyId"></param>
        /// <param name="coverageId"></param>
        /// <param name="insuredId"></param>
        /// <returns></returns>
        Task<List<BaseNotification>> DeleteTermInsuranceBenefit(int policyId, int coverageId, int insuredId, int? parentInsuredId = null);
    }
};
