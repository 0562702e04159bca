/*
 * Request for one named top-level navigation section for an agent, in a given culture.
 */
using ShortBus;

namespace FendeVan.Core.Workflows.ProductSelector.Queries
{
    public class NavigationLinksQuery : IAsyncRequest<NavigationLinksResponse>
    {
        public int AgentId { get; set; }

        public string SectionName { get; set; }

        public string Culture { get; set; }
    }
}
