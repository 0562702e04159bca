/*
 * Response for AgentExistsQuery; AgentExists holds the helper's yes-or-no answer.
 */
using FendeVan.Core.Workflows.Common.Responses;

namespace FendeVan.Core.Workflows.Agents.Queries
{
    public class AgentExistsQueryResponse : QueryResponse
    {
        public bool AgentExists { get; set; }
    }
}
