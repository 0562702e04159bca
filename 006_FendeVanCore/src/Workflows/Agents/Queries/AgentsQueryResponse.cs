/*
 * Response for AgentsQuery, holding the brief agent records the helper returned for the code and
 * flag.
 */
using System.Collections.Generic;
using FendeVan.Core.Workflows.Agents.Common;
using FendeVan.Core.Workflows.Common.Responses;

namespace FendeVan.Core.Workflows.Agents.Queries
{
    public class AgentsQueryResponse : QueryResponse
    {
        public List<AgentMiniInformation> Agents { get; set; }
    }
}
