/*
 * Carries an agent id and a collection of delegate ids through ShortBus to a handler that passes
 * both, unchanged, to the agent-delegates command helper's create method. The handler does no
 * checking of its own, so null, empty or repeated ids are left for the helper to deal with.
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
    public class CreateAgentDelegatesCommand : IAsyncRequest<CommandResponse>
    {
        public int AgentId { get; set; }

        public ICollection<int> Delegates { get; set; }
    }

    public class CreateAgentDelegatesCommandHandler
        : IAsyncRequestHandler<CreateAgentDelegatesCommand, CommandResponse>
    {
        private readonly IAgentDelegatesCommandHelper _agentDelegatesCommandHelper;
        public CreateAgentDelegatesCommandHandler(
            IAgentDelegatesCommandHelper agentDelegatesCommandHelper)
        {
            _agentDelegatesCommandHelper = agentDelegatesCommandHelper;
        }
        readonly ILog _log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);


        [Logging]
        public virtual async Task<CommandResponse> HandleAsync(CreateAgentDelegatesCommand command)
        {
            var commandResponse = new CommandResponse();
            // The response is built before this await but takes nothing from it. If the helper
            // fails, the caller sees an exception rather than a response.
            await _agentDelegatesCommandHelper.CreateAgentDelegatesAsync(command.AgentId, command.Delegates);

            return commandResponse;
        }
    }
}
