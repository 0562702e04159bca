#nullable enable
using System.Collections.Generic;

namespace FendeVan.Core.Workflows.CurrentInformation.Helpers
{
    /// <summary>
    /// Policy context query helper interface
    /// </summary>
    public interface IPolicyContextQueryHelper
    {
        /// <summary>
        /// This method return the current information of all the policy contexts for portfolio
        /// </summary>
        /// <param name="portfolioId"></param>
        /// <param name="policyId"></param>
        IList<PolicyContextInformation> GetAllPolicyContextForPortfolio(int? portfolioId = null, int? policyId = null);
    }
}
