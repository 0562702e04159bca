/*
 * Binds each command helper interface to its one implementation in singleton scope, so every
 * resolution from this kernel shares one helper instance per interface. The bindings are unnamed
 * and do not depend on each other, so their order does not matter.
 */
using FendeVan.Core.Workflows.AgentDelegates.Command.Helpers;
using FendeVan.Core.Workflows.AgentRoles.Commands.Helpers;
using FendeVan.Core.Workflows.Agents.Commands.Helpers;
using FendeVan.Core.Workflows.DesktopTokens.Commands.Helpers;
using FendeVan.Core.Workflows.Portfolios.Commands.Helpers;
using Ninject.Modules;
using FendeVan.Core.Workflows.BusinessCards.Commands.Helpers;

namespace VALVIVIO.IPA.Desktop.Ninject
{
    public class CommandHelperModule : NinjectModule
    {
        public override void Load()
        {
            Bind<IAgentRolesCommandHelper>().To<AgentRolesCommandHelper>().InSingletonScope();
            Bind<IAgentsCommandHelper>().To<AgentsCommandHelper>().InSingletonScope();
            Bind<IAgentDelegatesCommandHelper>().To<AgentDelegatesCommandHelper>().InSingletonScope();
            Bind<IDesktopTokenCommandHelper>().To<DesktopTokenCommandHelper>().InSingletonScope();
            Bind<IPortfolioCommandHelper>().To<PortfolioCommandHelper>().InSingletonScope();
            Bind<IBusinessCardCommandHelper>().To<BusinessCardCommandHelper>().InSingletonScope();

        }
    }
}
