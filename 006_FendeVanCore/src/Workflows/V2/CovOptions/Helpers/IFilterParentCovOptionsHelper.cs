using System.Collections.Generic;
using System.Threading.Tasks;
using FendeVan.Core.Workflows.V2.Policies.Common;

namespace FendeVan.Core.Workflows.V2.CovOptions.Helpers
{
    /// <summary>
    /// Defines a set of methods that helps with filter parent cov options
    /// </summary>
    public interface IFilterParentCovOptionsHelper
    {
        /// <summary>
        /// Filters parent cov options 
        /// </summary>
        Task<IList<PolicyOptionBenefitInformation>> FilterAsync(int policyId,
            IList<PolicyOptionBenefitInformation> policyOptionBenefitInformations,
            IList<PolicyParticipantInformation> policyParticipantInformations);
    }
}
