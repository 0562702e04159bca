/*
 * Carries a request to give an agent a set of integer role ids, and handles it on both the
 * synchronous and the asynchronous ShortBus request paths. Each path passes AgentId and Roles
 * unchanged to the injected agent-roles command helper, with no checks of its own. Once that call
 * returns, the path returns a new, empty CommandResponse. An exception from the helper reaches the
 * caller instead.
 */
using System.Collections.Generic;
using System.Reflection;
using Common.Logging;
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Core.Workflows.AgentRoles.Commands.Helpers;
using FendeVan.Core.Workflows.Common.Responses;
using ShortBus;
using System.Threading.Tasks;

namespace FendeVan.Core.Workflows.AgentRoles.Commands
{
    public class CreateAgentRolesCommand : IRequest<CommandResponse>, IAsyncRequest<CommandResponse>
    {
        public int AgentId { get; set; }
        /// <summary>
        /// Handed to the helper as is; this handler does not check for null, empty or repeated ids.
        /// </summary>
        public ICollection<int> Roles { get; set; }
    }

    public class CreateAgentRolesCommandHandler : IRequestHandler<CreateAgentRolesCommand, CommandResponse>, IAsyncRequestHandler<CreateAgentRolesCommand, CommandResponse>
    {
        private readonly ILog _log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        private readonly IAgentRolesCommandHelper _agentRolesCommandHelper;

        public CreateAgentRolesCommandHandler(IAgentRolesCommandHelper agentRolesCommandHelper)
        {
            _agentRolesCommandHelper = agentRolesCommandHelper;
        }

        [Logging]
        public virtual CommandResponse Handle(CreateAgentRolesCommand command)
        {
            var response = new CommandResponse();

            // The response is built before this call but is returned only if the helper call does
            // not throw.
            _agentRolesCommandHelper.CreateAgentRoles(command.AgentId, command.Roles);

            return response;
        }

        [Logging]
        public virtual async Task<CommandResponse> HandleAsync(CreateAgentRolesCommand command)
        {
            var commandResponse = new CommandResponse();

            await _agentRolesCommandHelper.CreateAgentRolesAsync(command.AgentId, command.Roles);

            return commandResponse;
        }
    }
}
