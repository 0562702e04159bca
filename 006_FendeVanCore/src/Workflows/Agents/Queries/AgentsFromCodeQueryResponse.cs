/*
 * Response for AgentsFromCodeQuery, holding the list of brief agent records the helper returned
 * for the codes.
 */
using System.Collections.Generic;
using FendeVan.Core.Workflows.Agents.Common;
using FendeVan.Core.Workflows.Common.Responses;

namespace FendeVan.Core.Workflows.Agents.Queries
{
    public class AgentsFromCodeQueryResponse : QueryResponse
    {
        public List<AgentMiniInformation> Agents { get; set; }
    }
}
