/*
 * Parameterless mediator request for deleting desktop tokens, answered with a CommandResponse.
 */
using ShortBus;
using FendeVan.Core.Workflows.Common.Responses;

namespace FendeVan.Core.Workflows.DesktopTokens.Commands
{
    public class DeleteDesktopTokensCommand : IAsyncRequest<CommandResponse> { }
}
