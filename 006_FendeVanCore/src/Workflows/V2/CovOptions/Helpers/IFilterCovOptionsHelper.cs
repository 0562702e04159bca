using System.Collections.Generic;
using System.Threading.Tasks;
using FendeVan.Core.Workflows.V2.Policies.Common;

namespace FendeVan.Core.Workflows.V2.CovOptions.Helpers
{
    /// <summary>
    /// Defines a set of methods that helps with filter cov options
    /// </summary>
    public interface IFilterCovOptionsHelper
    {
        /// <summary>
        /// Filters cov options
        /// </summary>
        Task<IList<PolicyParticipantInformation>> FilterAsync(int policyId,
            IList<PolicyParticipantInformation> policyParticipantInformations);
    }
}
