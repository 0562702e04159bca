/*
 * Carries a request to remove a list of role ids from one agent, and handles it synchronously or
 * asynchronously. Both paths forward AgentId and RoleIds unchanged to the shared agent-roles
 * command helper. Once that call finishes without throwing, they return a fresh CommandResponse
 * that holds nothing from the helper.
 */
using System.Collections.Generic;
using Common.Logging;
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Core.Workflows.AgentRoles.Commands.Helpers;
using FendeVan.Core.Workflows.Common.Responses;
using ShortBus;
using System.Threading.Tasks;

namespace FendeVan.Core.Workflows.AgentRoles.Commands
{
    public class DeleteAgentRolesCommand : IRequest<CommandResponse>, IAsyncRequest<CommandResponse>
    {
        public int AgentId { get; set; }
        /// <summary>
        /// Passed as is to the helper; the handler neither checks for null nor removes duplicate
        /// ids.
        /// </summary>
        public List<int> RoleIds { get; set; }
    }

    public class DeleteAgentRolesCommandHandler : IRequestHandler<DeleteAgentRolesCommand, CommandResponse>, IAsyncRequestHandler<DeleteAgentRolesCommand, CommandResponse>
    {
        private readonly IAgentRolesCommandHelper _agentRolesCommandHelper;

        public DeleteAgentRolesCommandHandler(IAgentRolesCommandHelper agentRolesCommandHelper)
        {
            _agentRolesCommandHelper = agentRolesCommandHelper;

        }
        [Logging]
        public virtual CommandResponse Handle(DeleteAgentRolesCommand command)
        {
            _agentRolesCommandHelper.DeleteAgentRoles(command.AgentId, command.RoleIds);

            return new CommandResponse();
        }

        [Logging]
        public virtual async Task<CommandResponse> HandleAsync(DeleteAgentRolesCommand command)
        {
            // The response is created only after the awaited delete completes, so a failed delete
            // returns no response.
            await _agentRolesCommandHelper.DeleteAgentRolesAsync(command.AgentId, command.RoleIds);

            return new CommandResponse();
        }
    }
}
