/*
 * Handles the command that removes desktop tokens by asking the desktop token helper to delete all
 * of them, then returns an empty CommandResponse.
 */
using System.Reflection;
using System.Threading.Tasks;
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Workflows.Common.Responses;
using FendeVan.Core.Workflows.DesktopTokens.Commands;
using FendeVan.Core.Workflows.DesktopTokens.Commands.Helpers;
using log4net;
using ShortBus;

namespace FendeVan.Core.Workflows.DesktopTokens.Commands
{
    [Bind]
    public class DeleteDesktopTokensCommandHandler : IAsyncRequestHandler<DeleteDesktopTokensCommand, CommandResponse>
    {
        private readonly IDesktopTokenCommandHelper _desktopTokenCommandHelper;
        private readonly ILog _log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public DeleteDesktopTokensCommandHandler(IDesktopTokenCommandHelper desktopTokenCommandHelper)
        {
            _desktopTokenCommandHelper = desktopTokenCommandHelper;
        }

        [Logging]
        public virtual async Task<CommandResponse> HandleAsync(DeleteDesktopTokensCommand command)
        {
            // No property of the command is read, so every call clears all tokens the helper
            // manages. A failure in the helper propagates to the caller because nothing here
            // catches it.
            await _desktopTokenCommandHelper.DeleteAllDesktopTokensAsync();
            return new CommandResponse();
        }
    }
}
