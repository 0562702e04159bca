/*
 * Response for AgentFromIdQuery, carrying the agent details returned by the helper.
 */
using FendeVan.Core.Workflows.Agents.Common;
using FendeVan.Core.Workflows.Common.Responses;

namespace FendeVan.Core.Workflows.Agents.Queries
{
    public class AgentFromIdQueryResponse : QueryResponse
    {
        public AgentInformation Agent { get; set; }
    }
}
