using System.Collections.Generic;
using System.Threading.Tasks;
using FendeVan.Core.Workflows.PolicyProducts.Common;

namespace FendeVan.Core.Workflows.PolicyProducts.Helpers
{
    /// <summary>
    /// This class is to implement the base logic to retrieve a list of Underwriting Class Products based on the policy product and smoker status
    /// </summary>
    public interface IGetUnderwritingClassProductsHelper
    {
        /// <summary>
        /// Lists the underwriting class products for a policy product code. A null smoker value
        /// leaves smoker status unspecified.
        /// </summary>
        Task<List<UnderwritingClassProductInfo>> GetUnderwritingClassProducts(string policyProductCode, bool? smoker);
    }
}
