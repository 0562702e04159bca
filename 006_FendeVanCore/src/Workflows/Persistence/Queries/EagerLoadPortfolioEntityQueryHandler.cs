/*
 * Loads one portfolio by id, optionally with its agent, then fills its Policies by sending one
 * EagerLoadPolicyEntityQuery per policy through a mediator chosen from that policy's product group
 * code and product code. The same DbContext is handed to every policy request, so all the loads
 * share its tracking state and proxy setting. The requests are awaited one at a time, and the
 * policies they return replace the portfolio's Policies collection.
 */
using System.Linq;
using System.Collections.Generic;
using System.Data.Entity;
using System.Threading.Tasks;
using ShortBus;

using FendeVan.Core.Engines.Persistence.Helpers;
using FendeVan.Core.Infrastructure.Helpers;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Workflows.Persistence.Extensions;
using FendeVan.Core.Workflows.Persistence.Queries.TalbeRio;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Models.Constants;

namespace FendeVan.Core.Workflows.Persistence.Queries
{
    [Bind]
    public class EagerLoadPortfolioEntityQueryHandler : IAsyncRequestHandler<EagerLoadPortfolioEntityQuery, EagerLoadPortfolioEntityQueryResponse>
    {
        private readonly IPersistenceHelper _persistenceHelper;
        private readonly IPolicySpecificMediatorHelper _policySpecificMediatorHelper;

        public EagerLoadPortfolioEntityQueryHandler(IPersistenceHelper persistenceHelper, 
            IPolicySpecificMediatorHelper policySpecificMediatorHelper)
        {
            _persistenceHelper = persistenceHelper;
            _policySpecificMediatorHelper = policySpecificMediatorHelper;
        }

        public async Task<EagerLoadPortfolioEntityQueryResponse> HandleAsync(EagerLoadPortfolioEntityQuery query)
        {
            EagerLoadPortfolioEntityQueryResponse queryResponse = new EagerLoadPortfolioEntityQueryResponse();

            // A context supplied by the caller takes priority; otherwise one is obtained for
            // SourceSchema. Either way, the same context is passed on to the policy requests
            // below.
            var fendeVanDbContext = query.SourceDbContext ?? _persistenceHelper.GetFendeVanPortfolioDbContext(query.SourceSchema);
            fendeVanDbContext.Configuration.ProxyCreationEnabled = query.ProxyCreationEnabled;

            var portfoliosQuery = !query.ProxyCreationEnabled ? fendeVanDbContext.Portfolios : fendeVanDbContext.Portfolios.AsNoTracking();
            var portfoliosFilter = portfoliosQuery.Where(x => x.PortfolioId == query.PortfolioId);
            if (query.IncludeAgent)
            {
                portfoliosFilter = portfoliosFilter.Include(x => x.Agent);
            }

            var portfolio = await portfoliosFilter.FirstOrDefaultAsync();
            var policiesQuery = fendeVanDbContext.Policies;
            // Only the id and the product codes are projected, because that is all the routing
            // needs; the per-policy requests load the full policies. For a portfolio with three
            // policies, this gives one portfolio query, then this query, then three requests.
            var policyTypeInfoList = await policiesQuery.Where(p => p.PortfolioId == query.PortfolioId)
                                                         .Select(p => new { p.PolicyId, p.PolicyProductCode, p.PolicyProductGroupCode, p.PolicyProductType })
                                                         .ToListAsync();
            var policies = new List<Policy>();
            foreach (var policyTypeInfo in policyTypeInfoList)
            {
                // IncludePortfolio is false because the portfolio is already loaded above, and the
                // returned policies are attached to it.
                var policyRequest = _policySpecificMediatorHelper.GetInstance(policyTypeInfo.PolicyProductGroupCode, policyTypeInfo.PolicyProductCode).RequestAsync(
                    new EagerLoadPolicyEntityQuery
                    {
                        PolicyId = policyTypeInfo.PolicyId,
                        ProxyCreationEnabled = query.ProxyCreationEnabled,
                        IncludeDocuments = query.IncludeDocuments,
                        IncludePortfolio = false,
                        SourceDbContext = fendeVanDbContext
                    });
                // Each request is awaited before the next one starts, since a single DbContext
                // does not support concurrent operations.
                var policyResponse = await policyRequest;
                policies.Add(policyResponse.Data.Policy);
            }

            portfolio.Policies = policies;
            queryResponse.Portfolio = portfolio;
            return queryResponse;
        }
    }
}
