/*
 * Result of a policy deletion, with a flag reporting whether it succeeded.
 */
using FendeVan.Core.Workflows.Common.Responses;

namespace FendeVan.Core.Workflows.Policies.Commands
{
    public class DeletePolicyCommandResponse : CommandResponse
    {
        public bool Success { get; set; }
    }
}
