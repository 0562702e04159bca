/*
 * Response for AgentQuery; Agent holds the helper's AgentInformation for the requested code.
 */
using FendeVan.Core.Workflows.Agents.Common;
using FendeVan.Core.Workflows.Common.Responses;

namespace FendeVan.Core.Workflows.Agents.Queries
{
    public class AgentQueryResponse : QueryResponse
    {
        public AgentInformation Agent { get; set; }
    }
}
