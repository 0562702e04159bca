/*
 * ShortBus request asking for one annuity, by id, to be deleted, carrying a connection id and a
 * command action type, and answered with a CommandResponse.
 */
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Infrastructure.Types.Enums;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Workflows.Common.Responses;
using ShortBus;

namespace FendeVan.Core.Workflows.Annuities.Commands
{
  public class DeleteAnnuityCommand : IAsyncRequest<CommandResponse>
  {
    public int AnnuityId { get; set; }
    public string ConnectionId { get; set; }
    public CommandActionType ActionType { get; set; }
  }
}
