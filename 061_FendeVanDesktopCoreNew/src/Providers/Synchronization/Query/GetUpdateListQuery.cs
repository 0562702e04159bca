/*
 * Returns the updates published for one application tag, newest version first. One handler serves
 * both async and synchronous requests with the same query. Each path opens an application-schema
 * context that is disposed once the list has been read.
 */
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using ShortBus;

namespace  FendeVan.Desktop.CoreNew.Providers.Synchronization.Query
{
    public class GetUpdateListQuery : IAsyncRequest<GetUpdateListQueryResponse>, IRequest<GetUpdateListQueryResponse>
    {
        public string ApplicationTag { get; set; }
    }


    public class GetUpdateListQueryHandler : 
        IAsyncRequestHandler<GetUpdateListQuery, GetUpdateListQueryResponse>,
        IRequestHandler<GetUpdateListQuery, GetUpdateListQueryResponse>
    {
        private readonly IFendeVanDbContextFactory _dbContextFactory;

        
        public GetUpdateListQueryHandler(IFendeVanDbContextFactory dbContextFactory)
        {
            _dbContextFactory = dbContextFactory;
        }


        public async Task<GetUpdateListQueryResponse> HandleAsync(GetUpdateListQuery query)
        {
            using (var dbContext = _dbContextFactory.Get(SchemaName.Application))
            {
                // Sorting by major, then minor, then patch, all descending, puts 2.0.0 before
                // 1.10.3 and 1.10.3 before 1.9.9; a tag with no updates gives an empty list.
                var updates = await dbContext.Updates.Where(update => update.ApplicationTag == query.ApplicationTag).OrderByDescending(update => update.MajorVersion).ThenByDescending(update => update.MinorVersion).ThenByDescending(update => update.PatchVersion).ToListAsync();
                return new GetUpdateListQueryResponse()
                {
                    Updates = updates
                };
            }
        }

        public GetUpdateListQueryResponse Handle(GetUpdateListQuery query)
        {
            using (var dbContext = _dbContextFactory.Get(SchemaName.Application))
            {
                // Mirrors the async query, so any change to the filter or the ordering must be
                // made in both methods.
                var updates = dbContext.Updates.Where(update => update.ApplicationTag == query.ApplicationTag).OrderByDescending(update => update.MajorVersion).ThenByDescending(update => update.MinorVersion).ThenByDescending(update => update.PatchVersion).ToList();
                return new GetUpdateListQueryResponse()
                {
                    Updates = updates
                };
            }
        }
    }



    public class GetUpdateListQueryResponse
    {
        public ICollection<FendeVan.Core.Models.Update> Updates; 
    }
}
