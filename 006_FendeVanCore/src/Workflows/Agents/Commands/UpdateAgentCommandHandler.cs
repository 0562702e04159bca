/*
 * Handles an UpdateAgentCommand from the mediator by passing its fields to the agents command
 * helper and returning a plain CommandResponse.
 */
using System.Reflection;
using System.Threading.Tasks;
using FendeVan.Core.Workflows.Agents.Commands.Helpers;
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Workflows.Agents.Commands;
using FendeVan.Core.Workflows.Common.Responses;
using log4net;
using ShortBus;

namespace FendeVan.Core.Workflows.Agents.Commands
{
	[Bind]
	public class UpdateAgentCommandHandler : IAsyncRequestHandler<UpdateAgentCommand, CommandResponse>
	{
		private readonly IAgentsCommandHelper _agentsCommandHelper;
		private readonly ILog _log = LogManager.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType);

		public UpdateAgentCommandHandler(IAgentsCommandHelper agentsCommandHelper)
		{
			_agentsCommandHelper = agentsCommandHelper;
		}

		[LoggingAttribute()]
		public virtual async Task<CommandResponse> HandleAsync(UpdateAgentCommand command)
		{
			// The response is the same whether or not the agent exists, because the helper returns
			// quietly when no agent matches AgentId. Only an exception tells the caller the update
			// failed.
			var commandResponse = new CommandResponse();

			await _agentsCommandHelper.UpdateAgentAsync(
					command.AgentId,
					command.FirstName,
					command.LastName,
					command.Email,
					command.Roles,
					command.Delegates,
					command.UserGroup
			);

			return commandResponse;
		}
	}
}
