/*
 * Loads one policy and its related entities in a single query. The handler takes the caller's
 * context, or opens a portfolio context for SourceSchema if none is given, and applies the proxy
 * setting to that context. It then filters by PolicyId and adds the standard life-product
 * includes. Portfolio and documents are added only when their switches are on. The first matching
 * row is returned in the response.
 */
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Core.Engines.Persistence.Helpers;
using FendeVan.Core.Models;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.Persistence.Extensions;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using ShortBus;

namespace FendeVan.Core.Workflows.Persistence.Queries
{
    [Bind]
    public class EagerLoadPolicyEntityQueryHandler : IAsyncRequestHandler<EagerLoadPolicyEntityQuery, EagerLoadPolicyEntityQueryResponse>
    {
        private readonly IPersistenceHelper _persistenceHelper;

        public EagerLoadPolicyEntityQueryHandler(IPersistenceHelper persistenceHelper)
        {
            _persistenceHelper = persistenceHelper;
        }

        public async Task<EagerLoadPolicyEntityQueryResponse> HandleAsync(EagerLoadPolicyEntityQuery query)
        {
            var queryResponse = new EagerLoadPolicyEntityQueryResponse();
            //Gets a DB Context for the portfolio database
            var fendeVanDb = query.SourceDbContext ??
                                      _persistenceHelper.GetFendeVanPortfolioDbContext(query.SourceSchema);
            // This changes the context's own configuration, so a context supplied by the caller
            // keeps the new value after the call.
            fendeVanDb.Configuration.ProxyCreationEnabled = query.ProxyCreationEnabled;

            //Construct query to get policy full entity tree
            IQueryable<Policy> policyEntityTreeQuery;

            IQueryable<Policy> policies;

            // With proxies off, the query reads through the tracked set. With proxies on, it uses
            // AsNoTracking, so the returned graph is not attached to the context.
            if (!query.ProxyCreationEnabled)
            {
                policies = fendeVanDb.Policies;
                policyEntityTreeQuery = policies;
            }
            else
            {
                policyEntityTreeQuery = fendeVanDb.Policies
                    .AsNoTracking();
            }

                                         
            // The filter comes before the includes, so only the requested policy's graph is
            // loaded.
            policyEntityTreeQuery = policyEntityTreeQuery.Where(c => c.PolicyId == query.PolicyId)
                    .LifeProductPolicyIncludes();

            // Each optional include widens the same query; both flags on gives one query with both
            // includes.
            if (query.IncludePortfolio)
            {
                policyEntityTreeQuery = policyEntityTreeQuery.PolicyIncludePortfolio();
            }

            if (query.IncludeDocuments)
            {
                policyEntityTreeQuery = policyEntityTreeQuery.PolicyIncludeDocuments();
            }

            //Execute query and return the first matching policy
            queryResponse.Policy = await policyEntityTreeQuery.FirstOrDefaultAsync();
                                       
            // Policy is null when no row has the requested id.
            return queryResponse;
        }
    }
}
