using System.Collections.Generic;
using System.Threading.Tasks;
using FendeVan.Core.Models;
using FendeVan.Core.Models.ACORD2;
using FendeVan.Core.Models.Constants;

namespace FendeVan.Core.Workflows.PolicyProducts.Helpers.UnderwritingClassProducts
{
    /// <summary>
    /// Used to help with the retrieval of the underwriting classes for the insured
    /// </summary>
    public interface IUnderwritingClassProductHelper
    {
		/// <summary>
		/// Used to retrieve the applicable underwriting classes for the insured entity
		/// </summary>
		/// <param name="insuredId"></param>
		/// <param name="coverageType"></param>
		/// <param name="innerPolicyProduct"></param>
		/// <returns></returns>
		Task<List<UnderwritingClassProduct>> RetrieveApplicableUnderwritingClassesAsync(int insuredId,
            CoverageType coverageType = CoverageType.Coverage, PolicyProduct innerPolicyProduct = null);

        /// <summary>
        /// Used to retrieve the underwriting classes that the insured is eligible for
        /// </summary>
        /// <param name="insuredId"></param>
        /// <param name="coverageType"></param>
        /// <param name="innerPolicyProduct"></param>
        /// <returns></returns>
        List<UnderwritingClassProduct> RetrieveApplicableUnderwritingClasses(int insuredId,
            CoverageType coverageType = CoverageType.Coverage, PolicyProduct innerPolicyProduct = null);

        /// <summary>
        /// Used to retrieve the applicable UnderwritingClassProduct entities based on the provided list and the Insured ID
        /// </summary>
        /// <param name="list"></param>
        /// <param name="insuredId"></param>
        /// <param name="innerPolicyProduct"></param>
        /// <returns></returns>
        Task<List<UnderwritingClassProduct>> RetrieveApplicableUnderwritingClassesAsync(List<UnderwritingClassProduct> list,
            int insuredId, PolicyProduct innerPolicyProduct = null);

        /// <summary>
        /// Used to retrieve the applicable UnderwritingClassProduct entities based on the provided list and the Insured ID
        /// </summary>
        /// <param name="list"></param>
        /// <param name="insuredId"></param>
        /// <param name="innerPolicyProduct"></param>
        /// <returns></returns>
        List<UnderwritingClassProduct> RetrieveApplicableUnderwritingClasses(List<UnderwritingClassProduct> list, int insuredId,
                                                                             PolicyProduct innerPolicyProduct = null);

        /// <summary>
        /// Used to merge the duplicate underwriting class products
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        List<UnderwritingClassProduct> MergeUnderwritingClassProducts(List<UnderwritingClassProduct> list);
    }
}
