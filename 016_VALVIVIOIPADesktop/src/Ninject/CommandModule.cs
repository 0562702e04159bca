using FendeVan.Clients.Quanedor.Core.Workflows.Policies.Commands;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Workflows.AgentRoles.Commands;
using FendeVan.Core.Workflows.Common.Responses;
using FendeVan.Core.Workflows.Policies.Commands;
using FendeVan.Core.Workflows.Portfolios.Commands;
using FendeVan.Core.Workflows.Synchronization.Commands;
using Ninject.Modules;
using Ninject.Syntax;
using ShortBus;

namespace VALVIVIO.IPA.Desktop.Ninject
{
  /// <summary>
  /// Registers the ShortBus command handlers, each as a singleton keyed by its command and response
  /// types.
  /// </summary>
  public class CommandModule : NinjectModule
  {
    /// <inheritdoc />
    public override void Load()
    {
      // AgentRoles
      Bind<IAsyncRequestHandler<UpdateAgentRolesCommand, CommandResponse>>().To<UpdateAgentRolesCommandHandler>().InSingletonScope();
      Bind<IAsyncRequestHandler<DeleteAgentRolesCommand, CommandResponse>>().To<DeleteAgentRolesCommandHandler>().InSingletonScope();
      Bind<IAsyncRequestHandler<CreateAgentRolesCommand, CommandResponse>>().To<CreateAgentRolesCommandHandler>().InSingletonScope();

      // Synchronization
      Bind<IAsyncRequestHandler<SyncValidatePortfolioCommand, SyncValidatePortfolioCommandResponse>>()
        .To<SyncValidatePortfolioCommandHandler>().InSingletonScope();

      // Portfolios
      Bind<IAsyncRequestHandler<DeletePortfolioRelatedEntitesCommand, DeletePortfolioRelatedEntitesCommandResponse>>()
        .To<DeletePortfolioRelatedEntitesCommandHandler>().InSingletonScope();

      // Policies
      Bind<IAsyncRequestHandler<DeletePolicyCommand, DeletePolicyCommandResponse>>()
        .To<FendeVan.Clients.Quanedor.Core.Workflows.Policies.Commands.DeletePolicyCommandHandler>().InSingletonScope();

      // Adds a second DeletePolicyCommand binding under a name. Ninject leaves named bindings out
      // of an unnamed Get when an unnamed one exists, so the Quanedor handler stays the default.
      TalbeRioCommandBindings();
    }

    private void TalbeRioCommandBindings()
    {
      // Named with the TalbeRio product group code, so asking for the handler by that name picks the
      // talberio one.
      Bind<IAsyncRequestHandler<DeletePolicyCommand, DeletePolicyCommandResponse>>()
        .To<FendeVan.Core.Workflows.Policies.Commands.TalbeRio.DeletePolicyCommandHandler>().InSingletonScope().Named(PolicyProductGroupCode.TalbeRio.ToString());
    }
  }
}
