/*
 * Loads one agent by code for AgentQuery. The lookup is delegated to the injected agent query
 * helper, and the helper's AgentInformation is wrapped in an AgentQueryResponse. Both sync and
 * async handler interfaces are implemented: Handle uses AgentFromCode and HandleAsync awaits
 * AgentFromCodeAsync. Lookup logic therefore lives in the helper, and the two paths stay alike by
 * sharing it.
 */
using Common.Logging;
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Core.Workflows.Agents.Queries.Helpers;
using ShortBus;
using System.Threading.Tasks;

namespace FendeVan.Core.Workflows.Agents.Queries
{
    public class AgentQueryHandler : IAsyncRequestHandler<AgentQuery, AgentQueryResponse>, IRequestHandler<AgentQuery, AgentQueryResponse>
    {
        private readonly ILog _log = LogManager.GetCurrentClassLogger();
        private readonly IAgentQueryHelper _agentQueryHelper;

        public AgentQueryHandler(IAgentQueryHelper agentQueryHelper)
        {
            _agentQueryHelper = agentQueryHelper;
        }

        [Logging]
        public virtual AgentQueryResponse Handle(AgentQuery query)
        {
            var agentInformation = _agentQueryHelper.AgentFromCode(query.AgentCode);

            return new AgentQueryResponse
            {
                Agent = agentInformation
            };
        }

        [Logging]
        public virtual async Task<AgentQueryResponse> HandleAsync(AgentQuery query)
        {
            var agentInformation = await _agentQueryHelper.AgentFromCodeAsync(query.AgentCode);

            return new AgentQueryResponse
            {
                Agent = agentInformation
            };
        }
    }
}
