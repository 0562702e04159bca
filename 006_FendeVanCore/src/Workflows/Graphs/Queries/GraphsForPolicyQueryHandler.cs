/*
 * Answers a policy graph request by querying the default-schema context for graphs whose policy id
 * matches. It returns them unchanged in a list response.
 */
using FendeVan.Core.Models;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Models.Constants;
using ShortBus;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;

namespace FendeVan.Core.Workflows.Graphs.Queries
{
    [Bind]
    public class GraphsForPolicyQueryHandler : IAsyncRequestHandler<GraphsForPolicyQuery, GraphsQueryResponse>
    {
        private readonly IFendeVanDbContextFactory _dbContextFactory;

        public GraphsForPolicyQueryHandler(IFendeVanDbContextFactory dbContextFactory)
        {
            _dbContextFactory = dbContextFactory;
        }

        public async Task<GraphsQueryResponse> HandleAsync(GraphsForPolicyQuery query)
        {
            // Uses the default schema, as the annuity handler does.
            var dbContext = _dbContextFactory.Get(SchemaName.Default);

            // The filter runs in the database. No match gives an empty list, never null, and no
            // ordering is applied, so row order is whatever the database returns.
            var graphs = await dbContext.Graphs.Where(g => g.PolicyId == query.PolicyId).ToListAsync();
            return new GraphsQueryResponse
            {
                Graphs = graphs
            };
        }
    }
}
