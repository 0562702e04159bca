/*
 * Async-only request to load one agent by its numeric AgentId.
 */
using ShortBus;

namespace FendeVan.Core.Workflows.Agents.Queries
{
    public class AgentFromIdQuery : IAsyncRequest<AgentFromIdQueryResponse>
    {
        public int AgentId { get; set; }
    }
}
