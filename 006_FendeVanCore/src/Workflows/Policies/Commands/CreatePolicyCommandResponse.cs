/*
 * Result of policy creation; Policy is null when a helper reported an error.
 */
using FendeVan.Core.Models;
using FendeVan.Core.Workflows.Common.Responses;

namespace FendeVan.Core.Workflows.Policies.Commands
{
    public class CreatePolicyCommandResponse : CommandResponse
    {
        public Policy Policy { get; set; }
    }
}
