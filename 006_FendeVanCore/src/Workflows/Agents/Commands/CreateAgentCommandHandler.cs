/*
 * Handles a CreateAgentCommand from the mediator by passing its fields to the agents command
 * helper. It returns the new agent's id together with the code the caller sent.
 */
using System.Reflection;
using System.Threading.Tasks;
using FendeVan.Core.Workflows.Agents.Commands.Helpers;
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Workflows.Agents.Commands;
using log4net;
using ShortBus;

namespace FendeVan.Core.Workflows.Agents.Commands
{
	[Bind]
	public class CreateAgentCommandHandler : IAsyncRequestHandler<CreateAgentCommand, CreateAgentCommandResponse>
	{
		private readonly IAgentsCommandHelper _agentsCommandHelper;
		private readonly ILog _log = LogManager.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType);

		public CreateAgentCommandHandler(IAgentsCommandHelper agentsCommandHelper)
		{
			_agentsCommandHelper = agentsCommandHelper;
		}

		[LoggingAttribute()]
		public virtual async Task<CreateAgentCommandResponse> HandleAsync(CreateAgentCommand command)
		{
			// AgentCode is echoed from the command, not read back from the database. AgentId
			// starts at 0 and is replaced by the helper's result.
			var commandResponse = new CreateAgentCommandResponse
			{
				AgentId = 0,
				AgentCode = command.Code
			};

			// No exception is caught here, so a failed save or link step reaches the caller and no
			// response is built.
			commandResponse.AgentId = await _agentsCommandHelper.CreateAgentAsync(
				command.Code,
				command.FirstName,
				command.LastName,
				command.Email,
				command.IsGuest,
				command.Roles,
				command.Delegates,
				command.UserGroup);

			return commandResponse;

		}
	}
}
