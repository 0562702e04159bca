/*
 * Carries an agent id and a collection of delegate strings to a handler that passes them,
 * unchanged, to the agent-delegates helper's update method. It then returns an empty
 * CommandResponse, and the handler adds no validation of its own.
 */
using FendeVan.Core.Workflows.AgentDelegates.Command.Helpers;
using FendeVan.Core.Workflows.Common.Responses;
using ShortBus;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Reflection;
using Common.Logging;
using FendeVan.Core.Infrastructure.Interceptors;

namespace FendeVan.Core.Workflows.AgentDelegates.Command
{
    public class UpdateAgentDelegatesCommand : IAsyncRequest<CommandResponse>
    {
        public int AgentId { get; set; }

        /// <summary>
        /// Delegates here are strings, unlike the integer ids carried by the create and delete
        /// commands. They reach the helper exactly as supplied.
        /// </summary>
        public ICollection<string> Delegates { get; set; }
    }

    public class UpdateAgentDelegatesCommandHandler
        : IAsyncRequestHandler<UpdateAgentDelegatesCommand, CommandResponse>
    {
        private readonly IAgentDelegatesCommandHelper _agentDelegatesCommandHelper;
        public UpdateAgentDelegatesCommandHandler(
            IAgentDelegatesCommandHelper agentDelegatesCommandHelper)
        {
            _agentDelegatesCommandHelper = agentDelegatesCommandHelper;
        }
        readonly ILog _log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);


        [Logging]
        public virtual async Task<CommandResponse> HandleAsync(UpdateAgentDelegatesCommand command)
        {
            var commandResponse = new CommandResponse();
            await _agentDelegatesCommandHelper.UpdateAgentDelegatesAsync(command.AgentId, command.Delegates);

            return commandResponse;
        }
    }
}
