/*
 * Lists updates from the common-schema context, newest first, optionally narrowed by creator and
 * application tag. The class serves both the async and the sync ShortBus handler interfaces. Both
 * methods build the same filter and order and differ only in ToListAsync versus ToList.
 */
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using ShortBus;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;

namespace FendeVan.Core.Workflows.UpdateService.Queries
{
    public class GetUpdateListQueryHandler : IAsyncRequestHandler<GetUpdateListQuery, GetUpdateListQueryResponse>, IRequestHandler<GetUpdateListQuery, GetUpdateListQueryResponse>
    {
        private readonly IFendeVanDbContextFactory _dbContextFactory;

        public GetUpdateListQueryHandler(IFendeVanDbContextFactory dbContextFactory)
        {
            _dbContextFactory = dbContextFactory;
        }

        public async Task<GetUpdateListQueryResponse> HandleAsync(GetUpdateListQuery query)
        {
            IFendeVanDbContext dbContext = _dbContextFactory.Get(SchemaName.Common);

            // A null Creator or ApplicationTag in the query turns that filter off. Both null
            // returns every update, and a set tag with a null creator lists that tag's updates
            // from all creators.
            var updateList = await dbContext.Updates.Where(u =>
                        (query.Creator == null || u.Creator == query.Creator)
                        && (query.ApplicationTag == null || u.ApplicationTag == query.ApplicationTag))
                        .OrderByDescending(u => u.CreatedOn).ToListAsync();

            var getLastUpdateDateQueryResponse = new GetUpdateListQueryResponse
            {
                Updates = updateList
            };

            return getLastUpdateDateQueryResponse;
        }

        /// <summary>
        /// Blocking twin of HandleAsync. Keep its filter and order identical so that the sync and
        /// async callers get the same list.
        /// </summary>
        public GetUpdateListQueryResponse Handle(GetUpdateListQuery query)
        {
            IFendeVanDbContext dbContext = _dbContextFactory.Get(SchemaName.Common);

            var updateList = dbContext.Updates.Where(u =>
                        (query.Creator == null || u.Creator == query.Creator)
                        && (query.ApplicationTag == null || u.ApplicationTag == query.ApplicationTag))
                        .OrderByDescending(u => u.CreatedOn).ToList();

            var getLastUpdateDateQueryResponse = new GetUpdateListQueryResponse
            {
                Updates = updateList
            };

            return getLastUpdateDateQueryResponse;
        }
    }
}
