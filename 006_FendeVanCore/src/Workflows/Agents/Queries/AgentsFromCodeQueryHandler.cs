/*
 * Handles AgentsFromCodeQuery by handing the whole code collection to the agent query helper in
 * one call and returning its list of AgentMiniInformation as Agents. The sync and async entry
 * points mirror each other, using AgentsFromCodes and AgentsFromCodesAsync respectively.
 */
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Core.Workflows.Agents.Queries.Helpers;
using ShortBus;
using System.Threading.Tasks;

namespace FendeVan.Core.Workflows.Agents.Queries
{
    public class AgentsFromCodeQueryHandler : IAsyncRequestHandler<AgentsFromCodeQuery, AgentsFromCodeQueryResponse>, IRequestHandler<AgentsFromCodeQuery, AgentsFromCodeQueryResponse>
    {
        private readonly IAgentQueryHelper agentQueryHelper;

        public AgentsFromCodeQueryHandler(IAgentQueryHelper agentQueryHelper)
        {
            this.agentQueryHelper = agentQueryHelper;
        }

        [Logging]
        public virtual AgentsFromCodeQueryResponse Handle(AgentsFromCodeQuery query)
        {
            // No checks are made here; an empty or null Codes reaches the helper unchanged.
            var agentMiniInformations = agentQueryHelper.AgentsFromCodes(query.Codes);
            return new AgentsFromCodeQueryResponse
            {
                Agents = agentMiniInformations
            };
        }

        [Logging]
        public virtual async Task<AgentsFromCodeQueryResponse> HandleAsync(AgentsFromCodeQuery query)
        {
            var agentMiniInformations = await agentQueryHelper.AgentsFromCodesAsync(query.Codes);
            return new AgentsFromCodeQueryResponse
            {
                Agents = agentMiniInformations
            };
        }
    }
}
