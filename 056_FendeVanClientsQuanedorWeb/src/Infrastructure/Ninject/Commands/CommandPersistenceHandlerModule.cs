using FendeVan.Core.Workflows.Persistence.Commands;
using Ninject.Modules;
using ShortBus;

namespace FendeVan.Clients.Quanedor.Web.Infrastructure.Ninject.Commands
{
    /// <summary>
    /// Command handlers that create a policy or portfolio from an existing one; both are
    /// singletons.
    /// </summary>
    public class CommandPersistenceHandlerModule : NinjectModule
    {
        public override void Load()
        {
            // Singleton scope means any database context must be obtained per call, not kept in a
            // field. The Quanedor handlers (as the desktop binds them) copy the IPA parts.
            Bind<IAsyncRequestHandler<NewPolicyFromExistingPolicyCommand, NewPolicyFromExistingPolicyCommandResponse>>().To<FendeVan.Clients.Quanedor.Core.Workflows.Persistence.Commands.NewPolicyFromExistingPolicyCommandHandler>().InSingletonScope();
            Bind<IAsyncRequestHandler<NewPortfolioFromExistingPortfolioCommand, NewPortfolioFromExistingPortfolioCommandResponse>>().To<FendeVan.Clients.Quanedor.Core.Workflows.Persistence.Commands.NewPortfolioFromExistingPortfolioCommandHandler>().InSingletonScope();
        }
    }
}
