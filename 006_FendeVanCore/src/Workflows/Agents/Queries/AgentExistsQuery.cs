/*
 * Request asking whether an agent with the given code exists; the mediator can dispatch it
 * synchronously or asynchronously.
 */
using FendeVan.Core.Workflows.Common.Responses;
using ShortBus;

namespace FendeVan.Core.Workflows.Agents.Queries
{
    public class AgentExistsQuery : IAsyncRequest<AgentExistsQueryResponse>, IRequest<AgentExistsQueryResponse>
    {
        public string AgentCode { get; set; }
    }
}
