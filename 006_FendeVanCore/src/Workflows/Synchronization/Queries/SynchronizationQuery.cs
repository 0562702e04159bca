/*
 * ShortBus request carrying a client connection id, answered by SynchronizationQueryResponse.
 */
using ShortBus;

namespace FendeVan.Core.Workflows.Synchronization.Queries
{
    public class SynchronizationQuery : IAsyncRequest<SynchronizationQueryResponse>
    {
        public string ConnectionId { get; set; }
    }
}
