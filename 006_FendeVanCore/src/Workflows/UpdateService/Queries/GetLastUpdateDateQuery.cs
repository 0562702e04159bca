/*
 * Async request for the newest update date of one creator and application tag.
 */
using ShortBus;

namespace FendeVan.Core.Workflows.UpdateService.Queries
{
    public class GetLastUpdateDateQuery : IAsyncRequest<GetLastUpdateDateQueryResponse>
    {
        public string ApplicationTag { get; set; }

        public string Creator { get; set; }
    }
}
