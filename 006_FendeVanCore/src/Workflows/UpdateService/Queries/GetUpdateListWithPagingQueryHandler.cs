/*
 * Returns one page of every update in the common-schema context, newest first, with no filter by
 * creator or application tag.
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
    public class GetUpdateListWithPagingQueryHandler : IAsyncRequestHandler<GetUpdateListWithPagingQuery, GetUpdateListWithPagingQueryResponse>
    {
        private readonly IFendeVanDbContextFactory dbContextFactory;

        public GetUpdateListWithPagingQueryHandler(IFendeVanDbContextFactory dbContextFactory)
        {
            this.dbContextFactory = dbContextFactory;
        }

        public async Task<GetUpdateListWithPagingQueryResponse> HandleAsync(GetUpdateListWithPagingQuery query)
        {
            IFendeVanDbContext dbContext = dbContextFactory.Get(SchemaName.Common);

            // The skip count is PageIndex times PageSize, so PageIndex 2 with PageSize 10 skips 20
            // rows and returns rows 21 to 30. A page past the end returns an empty list. The
            // ordering has to come before Skip, because Entity Framework rejects Skip on an
            // unordered query.
            var updates = await dbContext.Updates.OrderByDescending(u => u.CreatedOn).Skip(query.PageIndex * query.PageSize).Take(query.PageSize).ToListAsync();

            var getLastUpdateDateQueryResponse = new GetUpdateListWithPagingQueryResponse
            {
                Updates = updates
            };

            return getLastUpdateDateQueryResponse;
        }
    }
}
