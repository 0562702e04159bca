/*
 * Request for an agent's product selector quick links, with a culture.
 */
using ShortBus;

namespace FendeVan.Core.Workflows.ProductSelector.Queries
{
    public class QuickLinksQuery : IAsyncRequest<QuickLinksQueryResponse>
    {
        public int AgentId { get; set; }
        public string Culture { get; set; }
    }
}
