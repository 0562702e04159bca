using FendeVan.Core.Models;
using FendeVan.Core.Models.ACORD2;
using FendeVan.Core.Workflows.CovOptions.Common;
using System.Collections.Generic;
using System.Threading.Tasks;

#nullable enable

namespace FendeVan.Core.Workflows.CovOptions.Helpers.TermInsurance
{
    /// <summary>
    /// TermInsuranceBenefitHelper interface
    /// </summary>
    public interface ITermInsuranceBenefitHelper
    {
        /// <summary>
        /// Get term insurance information
        /// </summary>
        /// <param name="policyId"></param>
        /// <returns></returns>
        Task<List<TermInsuranceBenefitInformation>> GetTermInsurancesInformationsAsync(int policyId);

        /// <summary>
        /// Get term insurance information
        /// </summary>
        /// <param name="policyId"></param>
        /// <returns></returns>
        List<TermInsuranceBenefitInformation> GetTermInsurancesInformations(int policyId);

        /// <summary>
        /// Get Insured Term Insurance Information
        /// </summary>
        /// <param name="policyId"></param>
        /// <param name="insuredId"></param>
        /// <param name="parentInsuredId"></param>
        /// <returns></returns>
        Task<TermInsuranceBenefitInformation> GetTermInsuranceInformationsAsync(int policyId, int insuredId, int? parentInsuredId);

        /// <summary>
        /// Get cov options product list
        /// </summary>
        /// <param name="insured"></param>
        /// <returns></returns>
        Task<List<CovOptionProduct>> GetCovOptionProductsFromInsured(Insured insured);

        /// <summary>
        /// Get cov options product list
        /// </summary>
        /// <param name="insured"></param>
        /// <returns></returns>
        Task<List<CovOptionProduct>> GetCovOptionProductsFromAdditionalInsured(Insured insured);
    }
};
