/*
 * Handles desktop-token creation requests by passing the agent code and CPU identifier unchanged
 * to the injected desktop token helper and wrapping the token it returns in a response. No
 * validation happens here; the only extra behaviour is the logging attribute on the handler
 * method.
 */
using System.Threading.Tasks;
using Common.Logging;
using FendeVan.Clients.Quanedor.Core.Infrastructure.Helpers;
using FendeVan.Clients.Quanedor.Core.Workflows.DesktopTokens.Commands.Helpers;
using FendeVan.Core.Infrastructure.Extensions;
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Models.Messages;
using FendeVan.Core.Repositories.Services;
using ShortBus;

namespace FendeVan.Clients.Quanedor.Core.Workflows.DesktopTokens.Commands
{
    public class CreateDesktopTokenCommandHandler : IAsyncRequestHandler<CreateDesktopTokenCommand, CreateDesktopTokenCommandResponse>
    {
        private readonly ILog _log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        private readonly IDesktopTokenCommandHelper _desktopTokenCommandHelper;

        public CreateDesktopTokenCommandHandler(
            IDesktopTokenCommandHelper desktopTokenCommandHelper)
        {
            _desktopTokenCommandHelper = desktopTokenCommandHelper;
        }

        /// <summary>
        /// The method is virtual, which lets a class proxy override and wrap it so the logging
        /// interceptor can run around the call.
        /// </summary>
        [Logging]
        public virtual async Task<CreateDesktopTokenCommandResponse> HandleAsync(CreateDesktopTokenCommand command)
        {
            var commandResponse = new CreateDesktopTokenCommandResponse();

            commandResponse.DesktopToken = await _desktopTokenCommandHelper.CreateDesktopTokenAsync(command.AgentCode, command.CPUId);

            return commandResponse;
        }
    }
}
