/*
 * Request naming one coverage to delete, with the caller's connection id and action type, answered
 * by a CommandResponse.
 */
using FendeVan.Core.Infrastructure.Types.Enums;
using FendeVan.Core.Workflows.Common.Responses;
using ShortBus;

namespace FendeVan.Core.Workflows.Coverages.Commands
{
    public class DeleteCoverageCommand : IAsyncRequest<CommandResponse>
    {
        public int CoverageId { get; set; }
        public string ConnectionId { get; set; }
        public CommandActionType ActionType { get; set; }
    }

}
