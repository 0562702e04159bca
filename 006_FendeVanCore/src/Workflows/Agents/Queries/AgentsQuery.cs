/*
 * Request for a list of agents derived from one agent code; IsHomeOffice is forwarded to the
 * lookup.
 */
using FendeVan.Core.Workflows.Common.Responses;
using ShortBus;

namespace FendeVan.Core.Workflows.Agents.Queries
{
    public class AgentsQuery : IAsyncRequest<AgentsQueryResponse>, IRequest<AgentsQueryResponse>
    {
        public string AgentCode { get; set; }
        public bool IsHomeOffice { get; set; }
    }
}
