/*
 * Query for the updates of one application tag and creator, which ShortBus can serve both
 * synchronously and asynchronously.
 */
using ShortBus;

namespace FendeVan.Core.Workflows.UpdateService.Queries
{
    public class GetUpdateListQuery : IAsyncRequest<GetUpdateListQueryResponse>, IRequest<GetUpdateListQueryResponse>
    {
        public string ApplicationTag { get; set; }
        public string Creator { get; set; }
    }
}
