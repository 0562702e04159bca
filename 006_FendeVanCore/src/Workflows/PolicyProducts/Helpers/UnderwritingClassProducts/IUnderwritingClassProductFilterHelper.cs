using System.Collections.Generic;
using System.Threading.Tasks;
using FendeVan.Core.Models;
using FendeVan.Core.Models.ACORD2;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Workflows.PolicyProducts.Common;
using FendeVan.Core.Models.Constants;

namespace FendeVan.Core.Workflows.PolicyProducts.Helpers.UnderwritingClassProducts
{
    /// <summary>
    /// Used to filter the list of underwriting classes
    /// </summary>
    public interface IUnderwritingClassProductFilterHelper
    {
        /// <summary>
        /// Used to filter the provided list of underwriting class information by the specific insured
        /// </summary>
        /// <param name="list"></param>
        /// <param name="insuredId"></param>
        /// <param name="innerPolicyProduct"></param>
        /// <returns></returns>
        Task<List<UnderwritingClassProductInfo>> FilterByApplicableUnderwritingClasses(
            List<UnderwritingClassProductInfo> list,
            int insuredId,
            PolicyProduct innerPolicyProduct = null);

        /// <summary>
        /// Used to filter the list based on common insured information
        /// </summary>
        /// <param name="list"></param>
        /// <param name="insuredId"></param>
        /// <param name="ageCalculationMethod"></param>
        /// <param name="issueAgeType"></param>
        /// <param name="amount"></param>
        /// <param name="innerPolicyProduct"></param>
        /// <returns></returns>
        Task<List<UnderwritingClassProduct>> FilterByInsuredInformationAsync(List<UnderwritingClassProduct> list, int insuredId,
                AgeCalculationMethod ageCalculationMethod, IssueAgeType issueAgeType = IssueAgeType.InsuredAge, decimal? amount = null,
                PolicyProduct innerPolicyProduct = null);

        /// <summary>
        /// Used to filter the list based on common insured information
        /// </summary>
        /// <param name="list"></param>
        /// <param name="insuredId"></param>
        /// <param name="ageCalculationMethod"></param>
        /// <param name="issueAgeType"></param>
        /// <param name="amount"></param>
        /// <param name="innerPolicyProduct"></param>
        /// <returns></returns>
        List<UnderwritingClassProduct> FilterByInsuredInformation(List<UnderwritingClassProduct> list, int insuredId,
                                                                  AgeCalculationMethod ageCalculationMethod, IssueAgeType issueAgeType = IssueAgeType.InsuredAge, decimal? amount = null,
                                                                  PolicyProduct innerPolicyProduct = null);

        /// <summary>
        /// Used to filter the list based on common insured information
        /// </summary>
        /// <param name="list"></param>
        /// <param name="insuredEntity"></param>
        /// <param name="ageCalculationMethod"></param>
        /// <param name="issueAgeType"></param>
        /// <param name="amount"></param>
        /// <param name="innerPolicyProduct"></param>
        /// <returns></returns>
        List<UnderwritingClassProduct> FilterByInsuredInformation(List<UnderwritingClassProduct> list, Insured insuredEntity,
                                                                  AgeCalculationMethod ageCalculationMethod,
                                                                  IssueAgeType issueAgeType = IssueAgeType.InsuredAge, decimal? amount = null,
                                                                  PolicyProduct innerPolicyProduct = null);
    }
}
