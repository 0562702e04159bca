/*
 * Moves every business card from one agent to another. The handler passes both agent ids to
 * IBusinessCardCommandHelper.AssignBusinessCardsAsync and copies its boolean result into the
 * response's Success flag. All database work happens in the helper. If the helper throws, the
 * exception propagates and no response is built.
 */
using System.Threading.Tasks;
using FendeVan.Core.Models;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.BusinessCards.Commands.Helpers;
using FendeVan.Core.Workflows.Common.Responses;
using ShortBus;
using System;
using Common.Logging;
using Log4NetLogManager = log4net.LogManager;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;



namespace FendeVan.Core.Workflows.BusinessCards.Commands
{
    public class AssignBusinessCardsCommand
        : IAsyncRequest<AssignBusinessCardsCommandResponse>
    {        
        public int FromAgentId { get; set; }
        public int ToAgentId { get; set; }
    }

    [Bind]
    public class AssignBusinessCardsCommandHandler
            :IAsyncRequestHandler<AssignBusinessCardsCommand,AssignBusinessCardsCommandResponse>
    {
        /// <summary>
        /// GetCurrentMethod().DeclaringType resolves to this handler class, so the logger is named
        /// after it.
        /// </summary>
        private readonly log4net.ILog _log = Log4NetLogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        private readonly IBusinessCardCommandHelper _businessCardCommandHelper;

        public AssignBusinessCardsCommandHandler(IBusinessCardCommandHelper businessCardCommandHelper)
        {
            _businessCardCommandHelper = businessCardCommandHelper;
        }

        public async Task<AssignBusinessCardsCommandResponse> HandleAsync(AssignBusinessCardsCommand command)
        {
            var commandResponse = new AssignBusinessCardsCommandResponse();

            // Success mirrors the helper's return value and is set only if the awaited call
            // completes.
            commandResponse.Success = await _businessCardCommandHelper.AssignBusinessCardsAsync(command.FromAgentId, command.ToAgentId);

            return commandResponse;
        }
        
    }

    public class AssignBusinessCardsCommandResponse
        : CommandResponse
    {
        public bool Success { get; set; }
    }
}
