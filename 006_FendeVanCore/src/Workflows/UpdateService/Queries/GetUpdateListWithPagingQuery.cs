/*
 * Async request for one page of updates, with a zero-based PageIndex and PageSize rows.
 */
using ShortBus;

namespace FendeVan.Core.Workflows.UpdateService.Queries
{
    public class GetUpdateListWithPagingQuery : IAsyncRequest<GetUpdateListWithPagingQueryResponse>
    {
        public int PageIndex { get; set; }

        public int PageSize { get; set; }
    }
}
