/*
 * Result of policy initialization, carrying the initialized policy back to the caller.
 */
using FendeVan.Core.Models;
using FendeVan.Core.Workflows.Common.Responses;

namespace FendeVan.Core.Workflows.Policies.Commands
{
    public class InitializePolicyCommandResponse : CommandResponse
    {
        public Policy Policy { get; set; }
    }
}
