/*
 * Handles an async-only request that clears agent-role links by role rather than by agent. The
 * handler awaits the helper's delete for the given RoleId and then returns a new CommandResponse.
 * With no synchronous handler, callers must send this as an async request.
 */
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Core.Workflows.AgentRoles.Commands.Helpers;
using FendeVan.Core.Workflows.Common.Responses;
using ShortBus;

namespace FendeVan.Core.Workflows.AgentRoles.Commands
{
    public class DeleteAgentRolesFromRoleCommand : IAsyncRequest<CommandResponse>
    {
        public int RoleId { get; set; }
    }

    public class DeleteAgentRolesFromRoleCommandHandler : IAsyncRequestHandler<DeleteAgentRolesFromRoleCommand, CommandResponse>
    {
        private readonly IAgentRolesCommandHelper _agentRolesCommandHelper;

        public DeleteAgentRolesFromRoleCommandHandler(IAgentRolesCommandHelper agentRolesCommandHelper)
        {
            _agentRolesCommandHelper = agentRolesCommandHelper;
        }

        [Logging]
        public virtual async System.Threading.Tasks.Task<CommandResponse> HandleAsync(DeleteAgentRolesFromRoleCommand command)
        {
            // Only the role id is passed, so every agent holding this role is affected by the
            // helper's delete.
            await _agentRolesCommandHelper.DeleteAgentRolesFromRoleIdAsync(command.RoleId);
            return new CommandResponse();
        }
    }
}
