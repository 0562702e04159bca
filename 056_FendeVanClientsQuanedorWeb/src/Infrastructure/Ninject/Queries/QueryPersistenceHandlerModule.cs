/*
 * Registers with Ninject the handler for the eager-load policy query. The alias below selects the
 * Quanedor handler over the core handler of the same name, and singleton scope shares one instance
 * across every request.
 */
using FendeVan.Clients.Quanedor.Core.Workflows.Persistence.Queries;
using FendeVan.Core.Workflows.Persistence.Queries;
using Ninject.Modules;
using ShortBus;
using EagerLoadPolicyEntityQueryHandler = FendeVan.Clients.Quanedor.Core.Workflows.Persistence.Queries.EagerLoadPolicyEntityQueryHandler;

namespace FendeVan.Clients.Quanedor.Web.Infrastructure.Ninject.Queries
{
    public class QueryPersistenceHandlerModule : NinjectModule
    {
        public override void Load()
        {
            Bind<IAsyncRequestHandler<EagerLoadPolicyEntityQuery, EagerLoadPolicyEntityQueryResponse>>().To<EagerLoadPolicyEntityQueryHandler>().InSingletonScope();
        }
    }
}
