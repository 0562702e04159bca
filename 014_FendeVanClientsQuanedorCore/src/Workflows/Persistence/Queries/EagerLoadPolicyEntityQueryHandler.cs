/*
 * Loads one policy, selected by PolicyId, in its IPAPolicyEx form with a fixed graph of related
 * data eagerly included, and returns it in a response. HandleAsync first chooses the database
 * context and sets its proxy creation from the query, which also decides whether tracking is used.
 * It then builds the include chain and adds the portfolio and document includes only when the
 * query asks for them. The result comes from a single query.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Core.Engines.Persistence.Helpers;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Workflows.Persistence.Queries;
using ShortBus;
using System.Data.Entity;
using FendeVan.Core.Workflows.Persistence.Extensions;
using FendeVan.Core.Models.DatabaseContexts;
using System.Data.Entity.Core.Objects;
using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Clients.Quanedor.Core.Engines.Persistence.Extensions;
using System.Linq.Expressions;

namespace FendeVan.Clients.Quanedor.Core.Workflows.Persistence.Queries
{
    public class EagerLoadPolicyEntityQueryHandler : IAsyncRequestHandler<EagerLoadPolicyEntityQuery, EagerLoadPolicyEntityQueryResponse>
    {
        #region Fields and Constructor

        private readonly IPersistenceHelper _persistenceHelper;

        public EagerLoadPolicyEntityQueryHandler(IPersistenceHelper persistenceHelper)
        {
            _persistenceHelper = persistenceHelper;
        }

        #endregion Fields and Constructor


        #region Public Methods

        public async Task<EagerLoadPolicyEntityQueryResponse> HandleAsync(EagerLoadPolicyEntityQuery query)
        {
            EagerLoadPolicyEntityQueryResponse queryResponse = new EagerLoadPolicyEntityQueryResponse();

            // A context supplied on the query is used as is. Only when it is null is one obtained
            // from the helper for the query's source schema.
            IFendeVanPortfolioDbContext dbContext = query.SourceDbContext ??
                                                             _persistenceHelper.GetFendeVanPortfolioDbContext(query.SourceSchema);

            // The setting is written onto whichever context was chosen, so a context passed in by
            // the caller keeps this proxy setting after the call.
            dbContext.Configuration.ProxyCreationEnabled = query.ProxyCreationEnabled;

            // With proxy creation on, entities are read without change tracking; with it off, the
            // set is queried with tracking.
            IQueryable<IPAPolicyEx> policyEntities = query.ProxyCreationEnabled
                ? dbContext.DbSet<IPAPolicyEx>().AsNoTracking()
                : (IQueryable<IPAPolicyEx>)dbContext.DbSet<IPAPolicyEx>();

            // Obtention du policy en tant que 'IPAPolicyEx'            
            IQueryable<Policy> policyQuery = policyEntities
                  .Where(c => c.PolicyId == query.PolicyId)
                  .IPAPolicyExIncludesAvecDbo()
                  .Include(i => i.IPAEpargne.IPAVersementRetraits)
                  .Include(i => i.IPAPlacements)
                  .Include(i => i.IPAParticipation)
                  // The coverages' face amounts, which a copy of the policy carries.
                  .Include(i => i.Coverages.Select(c => c.CaseTransactions))
                 .LifeProductPolicyIncludes();

            // Optional includes
            if (query.IncludePortfolio)
            {
                policyQuery = policyQuery.PolicyIncludePortfolio();
            }

            if (query.IncludeDocuments)
            {
                policyQuery = policyQuery.PolicyIncludeDocuments();
            }

            // Runs the whole include chain as one query. When no policy has the id, Policy stays
            // null and no message is added to the response.
            queryResponse.Policy = await policyQuery.FirstOrDefaultAsync();


            return queryResponse;
        }

        #endregion Public Methods
    }
}
