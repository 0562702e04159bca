/*
 * Loads every graph linked to one annuity and returns them as a plain list. The handler opens a
 * context on the default schema, filters graphs by the annuity id and materialises the result
 * asynchronously.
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
    public class GraphsForAnnuityQuery : IAsyncRequest<GraphsQueryResponse>
    {
#pragma warning disable 1591
        public int AnnuityId { get; set; }
#pragma warning restore 1591
    }

    [Bind]
    public class GraphsForAnnuityQueryHandler : IAsyncRequestHandler<GraphsForAnnuityQuery, GraphsQueryResponse>
    {
        private readonly IFendeVanDbContextFactory _dbContextFactory;

        public GraphsForAnnuityQueryHandler(IFendeVanDbContextFactory dbContextFactory)
        {
            _dbContextFactory = dbContextFactory;
        }

        public async Task<GraphsQueryResponse> HandleAsync(GraphsForAnnuityQuery query)
        {
            // Reads from the default schema only.
            var dbContext = _dbContextFactory.Get(SchemaName.Default);

            // Filtering runs in the database. When no graph matches, ToListAsync yields an empty
            // list rather than null, so callers always get a non-null Graphs list.
            var graphs = await dbContext.Graphs.Where(g => g.AnnuityId == query.AnnuityId).ToListAsync();
            return new GraphsQueryResponse
            {
                Graphs = graphs
            };
        }
    }
}
