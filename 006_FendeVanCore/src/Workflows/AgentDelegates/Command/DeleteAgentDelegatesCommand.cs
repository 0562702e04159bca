/*
 * Carries an agent id and a list of delegate ids to a handler that forwards them to the
 * agent-delegates helper's delete method. Once that call completes, the handler returns a new,
 * empty CommandResponse.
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
    public class DeleteAgentDelegatesCommand : IAsyncRequest<CommandResponse>
    {
        public int AgentId { get; set; }

        /// <summary>
        /// These ids are passed on unchanged. The create command types its ids as an ICollection,
        /// while this one uses a List.
        /// </summary>
        public List<int> DelegateIds { get; set; }
    }

    public class DeleteAgentDelegatesCommandHandler
        : IAsyncRequestHandler<DeleteAgentDelegatesCommand, CommandResponse>
    {
        private readonly IAgentDelegatesCommandHelper _agentDelegatesCommandHelper;
        public DeleteAgentDelegatesCommandHandler(
            IAgentDelegatesCommandHelper agentDelegatesCommandHelper)
        {
            _agentDelegatesCommandHelper = agentDelegatesCommandHelper;
        }
        readonly ILog _log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);


        [Logging]
        public virtual async Task<CommandResponse> HandleAsync(DeleteAgentDelegatesCommand command)
        {
            // Any exception from the helper propagates out, so the response is returned only after
            // the delete has finished.
            await _agentDelegatesCommandHelper.DeleteAgentDelegatesAsync(command.AgentId, command.DelegateIds);

            return new CommandResponse();
        }
    }
}
