/*
 * Request object asking for the application decision messages of one policy.
 */
using ShortBus;

namespace FendeVan.Core.Workflows.ApplicationDecision.Queries
{
    public class ApplicationDecisionMessagesQuery : IAsyncRequest<ApplicationDecisionMessagesQueryResponse>
    {
        public int PolicyId { get; set; }
    }
}
