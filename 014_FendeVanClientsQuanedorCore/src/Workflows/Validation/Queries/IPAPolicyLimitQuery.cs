/*
 * ShortBus request asking for the limit status of one policy.
 */
using ShortBus;

namespace FendeVan.Clients.Quanedor.Core.Workflows.Validation.Queries
{
    public class IPAPolicyLimitQuery : IAsyncRequest<IPAPolicyLimitQueryResponse>
    {
        public int PolicyId { get; set; }
    }
}
