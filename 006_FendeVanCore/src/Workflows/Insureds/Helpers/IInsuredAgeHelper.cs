using FendeVan.Core.Models;
using FendeVan.Core.Workflows.Insureds.Helpers.Information;

namespace FendeVan.Core.Workflows.Insureds.Helpers
{
    /// <summary>
    /// Age rules for insureds. The effective issue age accounts for age deferrals on the policy, so
    /// it can differ from the plain issue age.
    /// </summary>
    public interface IInsuredAgeHelper
    {
        /// <summary>
        /// Obtains the Effective Issue Age of the main Insured in the specified policy.
        /// This Age takes under consideration the possibility of age deferrals on the specified policy.
        /// </summary>
        /// <param name="policy">Indicates the policy used to obtain the Effective Issue Age.</param>
        /// <returns></returns>
        int GetEffectiveIssueAge(Policy policy);

        /// <summary>
        /// Obtains the Effective Issue Age of the main Insured in the specified policy.
        /// This Age takes under consideration the possibility of age deferrals on the specified policy.
        /// </summary>
        /// <param name="policyId">Indicates the policy Id used to obtain the Effective Issue Age.</param>
        /// <returns></returns>
        int GetEffectiveIssueAge(int policyId);

        /// <summary>
        /// This function returns the Retained Age for a specific Insured by taking into account several rules
        /// </summary>
        /// <param name="insuredRetainedAgeInformation"></param>
        /// <returns></returns>
        int GetRetainedAge(InsuredRetainedAgeInformation insuredRetainedAgeInformation);
    }
}
