/*
 * Loads one policy by id with a fixed set of includes, adds portfolio and document includes on
 * request, and returns the policy in EagerLoadPolicyEntityQueryResponse. It runs either on a
 * context supplied by the caller, such as the one the portfolio loader puts in each query it
 * sends, or on one obtained for SourceSchema.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Data.Entity;
using ShortBus;

using FendeVan.Core.Models.Constants;
using FendeVan.Core.Engines.Persistence.Helpers;
using FendeVan.Core.Infrastructure.Helpers;
using FendeVan.Core.Models;
using FendeVan.Core.Workflows.Persistence.Queries.TalbeRio;
using FendeVan.Core.Workflows.Persistence.Extensions;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Models.Constants;

namespace FendeVan.Core.Workflows.Persistence.Queries.TalbeRio
{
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

            var fendeVanDbContext = query.SourceDbContext ?? _persistenceHelper.GetFendeVanPortfolioDbContext(query.SourceSchema);
            fendeVanDbContext.Configuration.ProxyCreationEnabled = query.ProxyCreationEnabled;

            var policiesQuery = !query.ProxyCreationEnabled ? fendeVanDbContext.Policies : fendeVanDbContext.Policies.AsNoTracking();
            // AnnuityProductPolicyIncludes is applied to every query, and the two optional
            // includes are chained onto its result.
            var policyFilterQuery = policiesQuery.Where(c => c.PolicyId == query.PolicyId).AnnuityProductPolicyIncludes();
            // The portfolio loader sets IncludePortfolio to false, so this branch is skipped for
            // the policies it loads.
            if (query.IncludePortfolio)
                policyFilterQuery = policyFilterQuery.PolicyIncludePortfolio();

            if (query.IncludeDocuments)
                policyFilterQuery = policyFilterQuery.PolicyIncludeDocuments();

            // Policy is null when no row matches PolicyId.
            queryResponse.Policy = await policyFilterQuery.FirstOrDefaultAsync();
            return queryResponse;
        }
    }
}
