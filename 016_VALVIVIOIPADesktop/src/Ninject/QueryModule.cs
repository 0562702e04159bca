using FendeVan.Clients.Quanedor.Core.Workflows.Persistence.Queries;
using FendeVan.Clients.Quanedor.Core.Workflows.Synchronization.Queries;
using FendeVan.Core.Models.ACORD2;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Workflows.Agents.Queries;
using FendeVan.Core.Workflows.AgentDelegates.Queries;
using FendeVan.Core.Workflows.Persistence.Queries;
using FendeVan.Core.Workflows.PolicyProducts.Queries;
using FendeVan.Core.Workflows.Roles.Queries;
using FendeVan.Core.Workflows.Synchronization.Commands;
using FendeVan.Desktop.CoreNew.Providers.Synchronization.Command;
using FendeVan.Desktop.CoreNew.Providers.Synchronization.Query;
using Ninject.Modules;
using ShortBus;
// The desktop's own portfolio query (061), the one its synchronisation sends; the core's stands under the same names.
using EagerLoadPortfolioEntityQuery = FendeVan.Desktop.CoreNew.Providers.Synchronization.Query.EagerLoadPortfolioEntityQuery;
using EagerLoadPortfolioEntityQueryResponse = FendeVan.Desktop.CoreNew.Providers.Synchronization.Query.EagerLoadPortfolioEntityQueryResponse;
using EagerLoadPortfolioEntityQueryHandler = FendeVan.Desktop.CoreNew.Providers.Synchronization.Query.EagerLoadPortfolioEntityQueryHandler;

namespace VALVIVIO.IPA.Desktop.Ninject
{
  /// <summary>
  /// Registers the query handlers, plus one synchronization command handler that is grouped here as
  /// well.
  /// </summary>
  public class QueryModule : NinjectModule
  {
    /// <inheritdoc />
    public override void Load()
    {
      Bind<IAsyncRequestHandler<SyncPortfolioDisplayInfoQuery, SyncPortfolioDisplayInfoQueryResponse>>()
        .To<SyncPortfolioDisplayInfoQueryHandler>().InSingletonScope();

      Bind<IAsyncRequestHandler<RolesFromNamesQuery, RolesFromNamesQueryResponse>>().To<RolesFromNamesQueryHandler>().InSingletonScope();
      Bind<IAsyncRequestHandler<SyncSetPortfolioCommand, SyncSetPortfolioCommandResponse>>().To<SyncSetPortfolioCommandHandler>().InSingletonScope();
      // AgentQueryHandler is bound for both the async and the sync interface. Each of these
      // singleton bindings builds its own instance, so the two paths do not share one object.
      Bind<IAsyncRequestHandler<AgentQuery, AgentQueryResponse>>().To<AgentQueryHandler>().InSingletonScope();
      Bind<IRequestHandler<AgentQuery, AgentQueryResponse>>().To<AgentQueryHandler>().InSingletonScope();
      Bind<IAsyncRequestHandler<AgentDelegatesQuery, AgentDelegatesQueryResponse>>().To<AgentDelegatesQueryHandler>().InSingletonScope();
      Bind<IRequestHandler<GetUpdateListQuery, GetUpdateListQueryResponse>>().To<GetUpdateListQueryHandler>().InSingletonScope();
      Bind<IRequestHandler<PolicyProductQuery, PolicyProduct>>().To<PolicyProductQueryHandler>().InSingletonScope();

      // The unnamed EagerLoadPolicyEntityQuery handler is the Quanedor one, given by its full
      // namespace to tell it apart from the talberio class with the same name.
      Bind<IAsyncRequestHandler<EagerLoadPolicyEntityQuery, EagerLoadPolicyEntityQueryResponse>>()
        .To<FendeVan.Clients.Quanedor.Core.Workflows.Persistence.Queries.EagerLoadPolicyEntityQueryHandler>().InSingletonScope();

      Bind<IAsyncRequestHandler<EagerLoadPortfolioEntityQuery, EagerLoadPortfolioEntityQueryResponse>>()
        .To<EagerLoadPortfolioEntityQueryHandler>().InSingletonScope();

      Bind<IAsyncRequestHandler<BusinessCardQuery, BusinessCardQueryResponse>>().To<BusinessCardQueryHandler>().InSingletonScope();

      // Added after the default so that its name marks it as the talberio variant, matching
      // the command bindings.
      TalbeRioQueryBindings();
    }

    private void TalbeRioQueryBindings()
    {
      // Resolved by the TalbeRio product group name; an unnamed request still gets the Quanedor handler.
      Bind<IAsyncRequestHandler<EagerLoadPolicyEntityQuery, EagerLoadPolicyEntityQueryResponse>>()
        .To<FendeVan.Core.Workflows.Persistence.Queries.TalbeRio.EagerLoadPolicyEntityQueryHandler>().InSingletonScope().Named(PolicyProductGroupCode.TalbeRio.ToString());
    }
  }
}
