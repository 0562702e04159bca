using FendeVan.Core.Models;
using FendeVan.Shared.Workflows.Common.Responses;

namespace FendeVan.Core.Workflows.Policies.Commands
{
    public class InitializePolicyCommandResponse : CommandResponse
    {
        public Policy Policy { get; set; }
    }
}
