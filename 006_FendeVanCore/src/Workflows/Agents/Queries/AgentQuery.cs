/*
 * Request to load one agent's full details by agent code, dispatchable synchronously or
 * asynchronously.
 */
using FendeVan.Core.Workflows.Common.Responses;
using ShortBus;

namespace FendeVan.Core.Workflows.Agents.Queries
{
    public class AgentQuery : IAsyncRequest<AgentQueryResponse>, IRequest<AgentQueryResponse>
    {
        public string AgentCode { get; set; }
    }
}
