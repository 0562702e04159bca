/*
 * Request for brief details of several agents at once, identified by the collection of agent codes
 * in Codes.
 */
using System.Collections.Generic;
using FendeVan.Core.Workflows.Common.Responses;
using ShortBus;

namespace FendeVan.Core.Workflows.Agents.Queries
{
    public class AgentsFromCodeQuery : IAsyncRequest<AgentsFromCodeQueryResponse>, IRequest<AgentsFromCodeQueryResponse>
    {
        public ICollection<string> Codes { get; set; }
    }
}
