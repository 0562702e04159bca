/*
 * Extends the current information service with a setter for the policy context information.
 */
using FendeVan.Core.Workflows.CurrentInformation;

namespace FendeVan.Core.Repositories.Services.Interfaces
{
    public interface IScopedCurrentInformationService : ICurrentInformationService
    {
        void SetPolicyContextInformation(PolicyContextInformation policyContextInformation);
    }
}
