using System.Collections.Generic;
using System.Threading.Tasks;
using FendeVan.Core.Workflows.PolicySummary.Queries.Information;

namespace FendeVan.Core.Workflows.PolicySummary.Queries.Helpers
{
    /// <summary>
    /// Defines mehtods to get specific term insurance attributes.
    /// </summary>
    public interface IPolicySummaryTermInsurancesQueryHelper
    {
        /// <summary>
        /// Returns one details entry per term insurance found for the policy; the method is
        /// asynchronous even though its name lacks the Async suffix.
        /// </summary>
        Task<List<PolicySummaryTermInsuranceDetailsInformation>> RetrieveDetailsInformation(int policyId);

    }
}
