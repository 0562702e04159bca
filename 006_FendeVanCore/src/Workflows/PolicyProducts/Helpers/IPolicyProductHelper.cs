using FendeVan.Core.Models.ACORD2;
using FendeVan.Core.Models.Constants;

namespace FendeVan.Core.Workflows.PolicyProducts.Helpers
{
    /// <summary>
    /// Provides all the tools to handle special operations related with the product configurations.
    /// </summary>
    public interface IPolicyProductHelper
    {
        /// <summary>
        /// Gets the requested PolicyProduct.
        /// </summary>
        /// <param name="policyProductCode"></param>
        /// <param name="jurisdictionCode"></param>
        /// <param name="productPermissionMode"></param>
        /// <returns></returns>
        PolicyProduct GetPolicyProduct(string policyProductCode, string jurisdictionCode, int? productPermissionMode = null);


        /// <summary>
        /// Gets the maturity age of a specific product code which by default corresponds to the base coverage.
        /// </summary>
        /// <param name="coverageProductCode"></param>
        /// <returns></returns>
        int GetProductMaturityAge(CoverageProductCode? coverageProductCode = CoverageProductCode.Base);
    }
}
