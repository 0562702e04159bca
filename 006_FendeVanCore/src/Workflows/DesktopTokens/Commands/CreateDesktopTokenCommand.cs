/*
 * Defines the desktop-token creation requests for the ShortBus mediator and the handler for the
 * agent-code-and-CPU variant. The handler passes the command's AgentCode and CPUId to the desktop
 * token command helper and wraps the token it returns in a CreateDesktopTokenCommandResponse.
 */
using System.Reflection;
using System.Threading.Tasks;
using Common.Logging;
using ShortBus;
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Core.Models;
using FendeVan.Core.Workflows.Common.Responses;
using FendeVan.Core.Workflows.DesktopTokens.Commands.Helpers;

namespace FendeVan.Core.Workflows.DesktopTokens.Commands
{
    /// <summary>
    /// Request that carries an already built DesktopToken; its response is the plain
    /// CommandResponse.
    /// </summary>
    public class CreateDesktopTokenFromTokenCommand : IAsyncRequest<CommandResponse>
    {
        public DesktopToken DesktopToken { get; set; }
    }

    public class CreateDesktopTokenCommand : IAsyncRequest<CreateDesktopTokenCommandResponse>
    {
        public string AgentCode { get; set; }
        public string CPUId { get; set; }
    }

    public class CreateDesktopTokenCommandHandler : IAsyncRequestHandler<CreateDesktopTokenCommand, CreateDesktopTokenCommandResponse>
    {
        private readonly IDesktopTokenCommandHelper _desktopTokenCommandHelper;
        private readonly ILog _log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public CreateDesktopTokenCommandHandler(IDesktopTokenCommandHelper desktopTokenCommandHelper)
        {
            _desktopTokenCommandHelper = desktopTokenCommandHelper;
        }

        [Logging]
        public virtual async Task<CreateDesktopTokenCommandResponse> HandleAsync(CreateDesktopTokenCommand command)
        {
            // There is no try/catch here, so an exception from the helper propagates to the caller
            // rather than becoming a response message.
            var commandResponse = new CreateDesktopTokenCommandResponse
            {
                DesktopToken = await _desktopTokenCommandHelper.CreateDesktopTokenAsync(command.AgentCode, command.CPUId)
            };

            return commandResponse;
        }

    }


    public class CreateDesktopTokenCommandResponse : CommandResponse
    {
        /// <summary>
        /// Null only if the helper returns null, since the handler does not check the result.
        /// </summary>
        public DesktopToken DesktopToken { get; set; }
    }
}
