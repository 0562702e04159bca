/*
 * Lists the ids of every policy belonging to one portfolio, reading from whichever schema the
 * caller names in the query, and returns them in a single list.
 */
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Workflows.Common.Responses;
using ShortBus;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;

namespace FendeVan.Core.Workflows.Policies.Queries
{
    public class GetPolicyIdsFromPortfolioIdQuery : IAsyncRequest<GetPolicyIdsFromPortfolioIdQueryResponse>
    {
        public int PortfolioId { get; set; }

        /// <summary>
        /// Selects the database context the policies are read from.
        /// </summary>
        public SchemaName SourceSchema { get; set; }
    }

    [Bind]
    public class GetPolicyIdsFromPortfolioIdQueryHandler
        : IAsyncRequestHandler<GetPolicyIdsFromPortfolioIdQuery, GetPolicyIdsFromPortfolioIdQueryResponse>
    {
        private readonly IFendeVanDbContextFactory _dbContextFactory;

        public GetPolicyIdsFromPortfolioIdQueryHandler(IFendeVanDbContextFactory dbContextFactory)
        {
            _dbContextFactory = dbContextFactory;
        }

        [Logging]
        public virtual async Task<GetPolicyIdsFromPortfolioIdQueryResponse> HandleAsync(GetPolicyIdsFromPortfolioIdQuery query)
        {
            // Runs as one asynchronous query; a portfolio with no policies yields an empty list
            // rather than null, and no ordering is applied.
            var policyIds = await _dbContextFactory.Get(query.SourceSchema).Policies.Where(p => p.PortfolioId == query.PortfolioId).Select(p => p.PolicyId).ToListAsync();
            return new GetPolicyIdsFromPortfolioIdQueryResponse { PolicyIds = policyIds};
        }
    }

    public class GetPolicyIdsFromPortfolioIdQueryResponse : QueryResponse
    {
        public List<int> PolicyIds { get; set; }
    }
}
