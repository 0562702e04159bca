/*
 * ShortBus request asking which top-level sections an agent can use.
 */
using ShortBus;

namespace FendeVan.Core.Workflows.ProductSelector.Queries
{
    public class AvailableSectionsQuery : IAsyncRequest<AvailableSectionsQueryResponse>
    {
        public int AgentId { get; set; }
    }
}
