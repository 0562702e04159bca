/*
 * Handles the command that creates or updates a desktop token from the token it carries. The
 * handler passes the command's DesktopToken to the desktop token helper, awaits it and returns an
 * empty CommandResponse; how the token is stored is left to that helper.
 */
using System.Reflection;
using System.Threading.Tasks;
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Core.Workflows.Common.Responses;
using FendeVan.Core.Workflows.DesktopTokens.Commands;
using FendeVan.Core.Workflows.DesktopTokens.Commands.Helpers;
using log4net;
using ShortBus;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;

namespace FendeVan.Core.Workflows.DesktopTokens.Commands
{
    [Bind]
    public class CreateDesktopTokenFromTokenCommandHandler : IAsyncRequestHandler<CreateDesktopTokenFromTokenCommand, CommandResponse>
    {
        private readonly IDesktopTokenCommandHelper _desktopTokenCommandHelper;
        private readonly ILog _log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public CreateDesktopTokenFromTokenCommandHandler(IDesktopTokenCommandHelper desktopTokenCommandHelper)
        {
            _desktopTokenCommandHelper = desktopTokenCommandHelper;
        }

        [Logging]
        public virtual async Task<CommandResponse> HandleAsync(CreateDesktopTokenFromTokenCommand command)
        {
            // An exception from the helper is not caught here, so it reaches the caller instead of
            // being turned into response messages.
            await _desktopTokenCommandHelper.CreateOrUpdateTokenFromTokenAsync(command.DesktopToken);

            return new CommandResponse();
        }
    }
}
