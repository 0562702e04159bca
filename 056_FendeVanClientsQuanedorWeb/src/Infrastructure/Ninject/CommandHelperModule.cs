using FendeVan.Clients.Quanedor.Core.Workflows.DesktopTokens.Commands.Helpers;
using FendeVan.Core.Workflows.AgentDelegates.Command.Helpers;
using FendeVan.Core.Workflows.AgentRoles.Commands.Helpers;
using FendeVan.Core.Workflows.Insureds.Commands.Helpers;
using FendeVan.Core.Workflows.Persistence.Helpers;
using Ninject.Modules;

namespace FendeVan.Clients.Quanedor.Web.Infrastructure.Ninject
{
    /// <summary>
    /// Ninject module binding the command helpers for desktop tokens, insured creation and
    /// deletion, and persistence workflows.
    /// </summary>
    public class CommandHelperModule : NinjectModule
    {
        public override void Load()
        {
            // Every binding is a singleton, so one instance serves all requests and must not keep
            // per-request state.
            Bind<IDesktopTokenCommandHelper>().To<DesktopTokenCommandHelper>().InSingletonScope();
            // The core's own, which the core's desktop-token commands and agent claims helper take.
            Bind<FendeVan.Core.Workflows.DesktopTokens.Commands.Helpers.IDesktopTokenCommandHelper>().To<FendeVan.Core.Workflows.DesktopTokens.Commands.Helpers.DesktopTokenCommandHelper>().InSingletonScope();
            // The agent's role and delegate links and business cards, which the agents' command helper writes (as the
            // desktop's CommandHelperModule binds them).
            Bind<IAgentRolesCommandHelper>().To<AgentRolesCommandHelper>().InSingletonScope();
            Bind<IAgentDelegatesCommandHelper>().To<AgentDelegatesCommandHelper>().InSingletonScope();
            Bind<FendeVan.Core.Workflows.BusinessCards.Commands.Helpers.IBusinessCardCommandHelper>().To<FendeVan.Core.Workflows.BusinessCards.Commands.Helpers.BusinessCardCommandHelper>().InSingletonScope();
            Bind<ICreateInsuredCommandHandlerHelper>().To<CreateInsuredCommandHandlerHelper>().InSingletonScope();
            Bind<IDeleteInsuredCommandHandlerHelper>().To<DeleteInsuredCommandHandlerHelper>().InSingletonScope();
            Bind<IPersistenceWorkflowHelper>().To<PersistenceWorkflowHelper>().InSingletonScope();
        }
    }
}
