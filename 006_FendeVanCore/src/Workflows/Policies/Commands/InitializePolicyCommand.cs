/*
 * Request to initialize a policy, optionally carrying client information alongside it.
 */
using FendeVan.Core.Models;
using FendeVan.Core.Workflows.Portfolios.Common;
using ShortBus;

namespace FendeVan.Core.Workflows.Policies.Commands
{
    public class InitializePolicyCommand : IAsyncRequest<InitializePolicyCommandResponse>
    {
        public Policy Policy { get; set; }

        public ClientInformation ClientInformation { get; set; }
    }
}
