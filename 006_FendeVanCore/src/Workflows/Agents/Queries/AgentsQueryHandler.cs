/*
 * Handles AgentsQuery by forwarding the agent code and the IsHomeOffice flag to the agent query
 * helper and returning its list of brief agent records. Handle and HandleAsync make the same call,
 * one through AgentsFromCode and the other through AgentsFromCodeAsync.
 */
using System.Threading.Tasks;
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Core.Workflows.Agents.Queries.Helpers;
using ShortBus;

namespace FendeVan.Core.Workflows.Agents.Queries
{
    public class AgentsQueryHandler : IAsyncRequestHandler<AgentsQuery, AgentsQueryResponse>, IRequestHandler<AgentsQuery, AgentsQueryResponse>
    {
        private readonly IAgentQueryHelper agentQueryHelper;

        public AgentsQueryHandler(IAgentQueryHelper agentQueryHelper)
        {
            this.agentQueryHelper = agentQueryHelper;
        }

        [Logging]
        public virtual AgentsQueryResponse Handle(AgentsQuery query)
        {
            // Both query values go to the helper unchanged; what IsHomeOffice changes in the
            // result is decided there.
            var agentMiniInformations = agentQueryHelper.AgentsFromCode(query.AgentCode, query.IsHomeOffice);
            return new AgentsQueryResponse
            {
                Agents = agentMiniInformations
            };
        }

        [Logging]
        public virtual async Task<AgentsQueryResponse> HandleAsync(AgentsQuery query)
        {
            var agentMiniInformations = await agentQueryHelper.AgentsFromCodeAsync(query.AgentCode, query.IsHomeOffice);
            return new AgentsQueryResponse
            {
                Agents = agentMiniInformations
            };
        }
    }
}
