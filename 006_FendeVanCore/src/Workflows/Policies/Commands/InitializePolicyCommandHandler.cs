/*
 * Handles the policy initialisation command by resolving the initialise helper from the kernel and
 * returning its response unchanged.
 */
using System.Threading.Tasks;
using FendeVan.Core.Workflows.Policies.Helpers;
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Shared.Infrastructure.Ninject;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using ShortBus;

namespace FendeVan.Core.Workflows.Policies.Commands
{
    [Bind]
    public class InitializePolicyCommandHandler : IAsyncRequestHandler<InitializePolicyCommand, InitializePolicyCommandResponse>
    {
        private readonly IFendeVanKernel _fendeVanKernel;

        public InitializePolicyCommandHandler(IFendeVanKernel fendeVanKernel)
        {
            _fendeVanKernel = fendeVanKernel;
        }

        /// <summary>
        /// The method is virtual so that a proxy-based interceptor, such as the logging one this
        /// attribute applies, can wrap it.
        /// </summary>
        [Logging]
        public virtual async Task<InitializePolicyCommandResponse> HandleAsync(InitializePolicyCommand command)
        {
            // Resolved on each request, with all work delegated to the bound initialise helper.
            return await _fendeVanKernel.Get<IInitializePolicyHelper>().Initialize(command.Policy, command.ClientInformation);
        }
    }
}
