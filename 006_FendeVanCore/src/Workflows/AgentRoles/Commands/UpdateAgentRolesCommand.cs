/*
 * Carries a request to update an agent's roles, given as strings rather than the integer ids used
 * by the create and delete commands, and handles it on a synchronous or an asynchronous path. Each
 * path hands AgentId and Roles unchanged to the shared agent-roles command helper and returns an
 * empty CommandResponse afterwards. Any exception from the helper reaches the caller.
 */
using System.Collections.Generic;
using System.Reflection;
using Common.Logging;
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Core.Workflows.AgentRoles.Commands.Helpers;
using FendeVan.Core.Workflows.Common.Responses;
using ShortBus;

namespace FendeVan.Core.Workflows.AgentRoles.Commands
{
    public class UpdateAgentRolesCommand : IRequest<CommandResponse>, IAsyncRequest<CommandResponse>
    {
        public int AgentId { get; set; }
        /// <summary>
        /// Strings go to the helper without parsing here, so what each value must hold is decided
        /// by the helper.
        /// </summary>
        public ICollection<string> Roles { get; set; }
    }

    public class UpdateAgentRolesCommandHandler : IRequestHandler<UpdateAgentRolesCommand, CommandResponse>, IAsyncRequestHandler<UpdateAgentRolesCommand, CommandResponse>
    {
        private readonly ILog _log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        private readonly IAgentRolesCommandHelper _agentRolesCommandHelper;

        public UpdateAgentRolesCommandHandler(IAgentRolesCommandHelper agentRolesCommandHelper)
        {
            _agentRolesCommandHelper = agentRolesCommandHelper;
        }

        [Logging]
        public virtual CommandResponse Handle(UpdateAgentRolesCommand command)
        {
            var response = new CommandResponse();

            _agentRolesCommandHelper.UpdateAgentRoles(command.AgentId, command.Roles);

            return response;
        }

        [Logging]
        public virtual async System.Threading.Tasks.Task<CommandResponse> HandleAsync(UpdateAgentRolesCommand command)
        {
            var commandResponse = new CommandResponse();

            // Awaited before returning, so the response is only produced after the update
            // finishes.
            await _agentRolesCommandHelper.UpdateAgentRolesAsync(command.AgentId, command.Roles);

            return commandResponse;
        }
    }
}
