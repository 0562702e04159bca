/*
 * Registers the query handlers that the web app dispatches through ShortBus, plus the
 * concept-update components. Most handlers are singletons shared by every request, while the
 * concept-update bindings at the end are transient. One binding replaces an earlier one through
 * Rebind, and one is named so callers can pick it by product group.
 */
using FendeVan.Clients.Quanedor.Core.Workflows.Entreprise.Queries;
using FendeVan.Core.Workflows.CovOptions.Queries;
using FendeVan.Core.Workflows.Validation.Queries;
using Ninject.Modules;
using ShortBus;
using FendeVan.Core.Models.Constants;
using FendeVan.Clients.Quanedor.Core.Workflows.Policies.Queries;
using FendeVan.Clients.Quanedor.Core.Workflows.PolicyProducts.Queries;

namespace FendeVan.Clients.Quanedor.Web.Infrastructure.Ninject
{
    public class QueryHandlerModule : NinjectModule
    {
        public override void Load()
        {
            Bind<IRequestHandler<FamilleProduitsQuery, System.Collections.Generic.IEnumerable<FendeVan.Core.Models.ACORD2.PolicyProduct>>>().To<FamilleProduitsQueryHandler>().InSingletonScope();
            
            Bind<IAsyncRequestHandler<IPAEntreprisesQuery, IPAEntreprisesQueryResponse>>().To<IPAEntreprisesQueryHandler>().InSingletonScope();

            // Rebind drops any binding already registered for this service, so this handler
            // replaces it instead of adding a second, ambiguous one.
            Rebind<IAsyncRequestHandler<FilterCovOptionsWithInsuredByClientSpecificQuery, FilterCovOptionsByClientSpecificQueryResponse>>().To<FilterCovOptionsWithInsuredByClientSpecificQueryHandler>().InSingletonScope();

            // One binding covers both the async and sync interfaces. Its name is the Wealth
            // member's enum name, and ValidationModule binds an unnamed handler for the same two
            // interfaces.
            Bind<IAsyncRequestHandler<PolicyLimitQuery, PolicyLimitQueryResponse>,
            IRequestHandler<PolicyLimitQuery, PolicyLimitQueryResponse>>().To<FendeVan.Core.Workflows.Validation.Queries.TalbeRio.PolicyLimitQueryHandler>().InSingletonScope().Named(PolicyProductGroupCode.Wealth.ToString());


            // Both interfaces share this binding, so under singleton scope the same instance
            // serves async and sync callers.
            Bind<IAsyncRequestHandler<IPAPolicyExQuery, IPAPolicyExQueryResponse>, IRequestHandler<IPAPolicyExQuery, IPAPolicyExQueryResponse>>().To<IPAPolicyExQueryHandler>().InSingletonScope();
            Bind<IAsyncRequestHandler<IPAPolicyExMinQuery, IPAPolicyExMinQueryResponse>>().To<IPAPolicyExMinQueryHandler>().InSingletonScope();

            // The desktop's services (ServicesDesktopController): 014's case list, the core's update
            // list, 055's concept updates (on the concept context 032's module binds).
            Bind<IAsyncRequestHandler<FendeVan.Clients.Quanedor.Core.Workflows.Synchronization.Queries.SyncPortfolioDisplayInfoQuery, FendeVan.Clients.Quanedor.Core.Workflows.Synchronization.Queries.SyncPortfolioDisplayInfoQueryResponse>>()
                .To<FendeVan.Clients.Quanedor.Core.Workflows.Synchronization.Queries.SyncPortfolioDisplayInfoQueryHandler>().InSingletonScope();
            Bind<IAsyncRequestHandler<FendeVan.Core.Workflows.UpdateService.Queries.GetUpdateListQuery, FendeVan.Core.Workflows.UpdateService.Queries.GetUpdateListQueryResponse>>()
                .To<FendeVan.Core.Workflows.UpdateService.Queries.GetUpdateListQueryHandler>().InSingletonScope();
            // No scope is given for these three, so Ninject creates a new instance each time one
            // is resolved.
            Bind<VALVIVIO.IPA.UpdateConcept.BusinessWorkflow.IUpdateConcept>().To<VALVIVIO.IPA.UpdateConcept.BusinessWorkflow.UpdateConcept>();
            Bind<VALVIVIO.IPA.UpdateConcept.BusinessComponent.IUpdateConcept>().To<VALVIVIO.IPA.UpdateConcept.BusinessComponent.UpdateConcept>();
            Bind<VALVIVIO.IPA.UpdateConcept.DatabaseContext.IConceptDbContextFactory>().To<VALVIVIO.IPA.UpdateConcept.DatabaseContext.ConceptDbContextFactory>();
        }
    }
}
