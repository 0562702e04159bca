/*
 * Answers GetLastUpdateDateQuery from the Updates set of a context obtained for the common schema.
 * It keeps only rows whose creator and application tag both equal the query's, sorts them newest
 * first and returns the first CreatedOn in the response.
 */
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using ShortBus;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;

namespace FendeVan.Core.Workflows.UpdateService.Queries
{
    [Bind]
    public class GetLastUpdateDateQueryHandler : IAsyncRequestHandler<GetLastUpdateDateQuery, GetLastUpdateDateQueryResponse>
    {
        private readonly IFendeVanDbContextFactory dbContextFactory;

        public GetLastUpdateDateQueryHandler(IFendeVanDbContextFactory dbContextFactory)
        {
            this.dbContextFactory = dbContextFactory;
        }

        public async Task<GetLastUpdateDateQueryResponse> HandleAsync(GetLastUpdateDateQuery query)
        {
            IFendeVanDbContext dbContext = dbContextFactory.Get(SchemaName.Common);

            // The projection to CreatedOn makes the database return one date instead of a whole
            // Update. With no matching row, FirstOrDefaultAsync yields the default value of
            // CreatedOn's type.
            var lastUpdateDate = await dbContext.Updates.Where(u => u.Creator == query.Creator && u.ApplicationTag == query.ApplicationTag).OrderByDescending(u => u.CreatedOn).Select(u => u.CreatedOn).FirstOrDefaultAsync();

            GetLastUpdateDateQueryResponse getLastUpdateDateQueryResponse = new GetLastUpdateDateQueryResponse
            {
                LastUpdateDate = lastUpdateDate
            };

            return getLastUpdateDateQueryResponse;
        }
    }
}
