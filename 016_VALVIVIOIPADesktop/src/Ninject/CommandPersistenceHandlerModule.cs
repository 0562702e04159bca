using FendeVan.Clients.Quanedor.Core.Workflows.Persistence.Commands;
using FendeVan.Core.Models.Constants;
using ShortBus;
using FendeVan.Core.Workflows.Persistence.Commands;
using Ninject.Modules;

namespace VALVIVIO.IPA.Desktop.Ninject
{
    public class CommandPersistenceHandlerModule : NinjectModule
    {
        /// <summary>
        /// Loads the module into the kernel.
        /// </summary>
        public override void Load()
        {
            // Default unnamed handler for copying a policy; the Wealth handler for the same
            // request type is told apart only by its name.
            this.Bind<IAsyncRequestHandler<NewPolicyFromExistingPolicyCommand, NewPolicyFromExistingPolicyCommandResponse>>()
                .To<FendeVan.Clients.Quanedor.Core.Workflows.Persistence.Commands.NewPolicyFromExistingPolicyCommandHandler>().InSingletonScope();
            this.Bind<IAsyncRequestHandler<NewPortfolioFromExistingPortfolioCommand, NewPortfolioFromExistingPortfolioCommandResponse>>()
                 .To<FendeVan.Clients.Quanedor.Core.Workflows.Persistence.Commands.NewPortfolioFromExistingPortfolioCommandHandler>().InSingletonScope();
            TalbeRioCommandHandlerBindings();
        }

        /// <summary>
        /// Adds a second handler for the same request type under the Talberio name, so callers
        /// choose it by asking for that name.
        /// </summary>
        private void TalbeRioCommandHandlerBindings()
        {
            // The name comes from PolicyProductGroupCode.TalbeRio.ToString(); any lookup must use
            // the same string or it falls back to the unnamed binding.
            this.Bind<IAsyncRequestHandler<NewPolicyFromExistingPolicyCommand, NewPolicyFromExistingPolicyCommandResponse>>()
                .To<FendeVan.Core.Workflows.Persistence.Commands.TalbeRio.NewPolicyFromExistingPolicyCommandHandler>()
                .InSingletonScope()
                .Named(PolicyProductGroupCode.TalbeRio.ToString());
        }
    }
}
