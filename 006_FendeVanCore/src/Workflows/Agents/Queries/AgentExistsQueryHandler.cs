/*
 * Answers AgentExistsQuery by passing its agent code to the injected agent query helper and
 * wrapping the returned flag in an AgentExistsQueryResponse. It implements both ShortBus handler
 * interfaces, so the mediator can dispatch the query through Handle or through HandleAsync. The
 * two paths differ only in which helper method they call: AgentExists or the awaited
 * AgentExistsAsync.
 */
using System.Threading.Tasks;
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Core.Workflows.Agents.Queries.Helpers;
using ShortBus;

namespace FendeVan.Core.Workflows.Agents.Queries
{
    public class AgentExistsQueryHandler : IAsyncRequestHandler<AgentExistsQuery, AgentExistsQueryResponse>, IRequestHandler<AgentExistsQuery, AgentExistsQueryResponse>
    {
        private readonly IAgentQueryHelper agentQueryHelper;

        public AgentExistsQueryHandler(IAgentQueryHelper agentQueryHelper)
        {
            this.agentQueryHelper = agentQueryHelper;
        }

        [Logging]
        public virtual AgentExistsQueryResponse Handle(AgentExistsQuery query)
        {
            var agentExists = agentQueryHelper.AgentExists(query.AgentCode);

            return new AgentExistsQueryResponse
            {
                AgentExists = agentExists
            };
        }

        [Logging]
        public virtual async Task<AgentExistsQueryResponse> HandleAsync(AgentExistsQuery query)
        {
            var agentExists = await agentQueryHelper.AgentExistsAsync(query.AgentCode);

            return new AgentExistsQueryResponse
            {
                AgentExists = agentExists
            };
        }
    }
}
