/*
 * Requests the delegates of one agent and can be sent as either an async or a sync ShortBus
 * request. The response constructor sets Delegates to an empty list, so a response that is never
 * filled holds no delegates rather than null.
 */
using FendeVan.Core.Workflows.Agents.Common;
using FendeVan.Core.Workflows.Common.Responses;
using ShortBus;
using System.Collections.Generic;

namespace FendeVan.Core.Workflows.AgentDelegates.Queries
{
    public class AgentDelegatesQuery : IAsyncRequest<AgentDelegatesQueryResponse>, IRequest<AgentDelegatesQueryResponse>
    {
        public int AgentId { get; set; }
    }

    public class AgentDelegatesQueryResponse : QueryResponse
    {
        public List<AgentInformation> Delegates { get; set; }
        public AgentDelegatesQueryResponse()
        {
            Delegates = new List<AgentInformation>();
        }
    }
}
