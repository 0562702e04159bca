/*
 * Resolves AgentFromIdQuery by asking the injected agent query helper for the agent with the given
 * id and returning it as the Agent of an AgentFromIdQueryResponse. Only the asynchronous handler
 * interface is implemented, matching the request.
 */
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Core.Workflows.Agents.Common;
using FendeVan.Core.Workflows.Agents.Queries.Helpers;
using ShortBus;
using System.Threading.Tasks;

namespace FendeVan.Core.Workflows.Agents.Queries
{
    public class AgentFromIdQueryHandler : IAsyncRequestHandler<AgentFromIdQuery, AgentFromIdQueryResponse>
    {
        private readonly IAgentQueryHelper agentQueryHelper;

        public AgentFromIdQueryHandler(IAgentQueryHelper agentQueryHelper)
        {
            this.agentQueryHelper = agentQueryHelper;
        }

        [Logging]
        public virtual async Task<AgentFromIdQueryResponse> HandleAsync(AgentFromIdQuery query)
        {
            // The helper's result is passed on unchanged, so whatever it gives for an unknown id
            // reaches the caller as Agent.
            var agentInformation = await agentQueryHelper.AgentFromIdAsync(query.AgentId);

            return new AgentFromIdQueryResponse
            {
                Agent = agentInformation
            };
        }
    }
}
