/*
 * Looks up the portfolio that owns a policy in the Quote schema, with async and sync handlers that
 * run the same projection. Both map a zero result to null, so a caller gets null when no policy
 * matches the id.
 */
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Workflows.Common.Responses;
using ShortBus;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;

namespace FendeVan.Core.Workflows.Policies.Queries
{
    public class GetPortfolioIdFromPolicyQuery : IAsyncRequest<GetPortfolioIdFromPolicyQueryResponse>, IRequest<GetPortfolioIdFromPolicyQueryResponse>
    {
        public int PolicyId { get; set; }
    }

    [Bind]
    public class GetPortfolioIdFromPolicyQueryHandler
        : IAsyncRequestHandler<GetPortfolioIdFromPolicyQuery, GetPortfolioIdFromPolicyQueryResponse>, 
        IRequestHandler<GetPortfolioIdFromPolicyQuery, GetPortfolioIdFromPolicyQueryResponse>
    {
        private readonly IFendeVanDbContextFactory _dbContextFactory;

        public GetPortfolioIdFromPolicyQueryHandler(IFendeVanDbContextFactory dbContextFactory)
        {
            _dbContextFactory = dbContextFactory;
        }

        [Logging]
        public virtual async Task<GetPortfolioIdFromPolicyQueryResponse> HandleAsync(GetPortfolioIdFromPolicyQuery query)
        {
            var portfolioId = await _dbContextFactory.Get(SchemaName.Quote).Policies.
                Where(p => p.PolicyId == query.PolicyId).
                Select(p => p.PortfolioId).FirstOrDefaultAsync();

            // FirstOrDefault yields 0 when no row matches; example: policy 12 in portfolio 4 gives
            // 4, while an unknown policy id gives 0 and therefore null. A real portfolio id of 0
            // would also come back as null.
            return new GetPortfolioIdFromPolicyQueryResponse { PortfolioId = portfolioId == default(int) ? (int?)null : portfolioId};
        }

        [Logging]
        public virtual GetPortfolioIdFromPolicyQueryResponse Handle(GetPortfolioIdFromPolicyQuery query)
        {
            var portfolioId = _dbContextFactory.Get(SchemaName.Quote).Policies.
                Where(p => p.PolicyId == query.PolicyId).
                Select(p => p.PortfolioId).FirstOrDefault();

            // Same zero-to-null mapping as the async handler, so both paths return identical
            // results.
            return new GetPortfolioIdFromPolicyQueryResponse { PortfolioId = portfolioId == default(int) ? (int?)null : portfolioId };
        }
    }

    public class GetPortfolioIdFromPolicyQueryResponse : QueryResponse
    {
        public int? PortfolioId { get; set; }
    }
}
