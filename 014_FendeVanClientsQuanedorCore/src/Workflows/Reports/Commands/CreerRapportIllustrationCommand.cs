/*
 * Mediator request carrying only a policy id, answered with a
 * CreerRapportIllustrationCommandResponse.
 */
namespace FendeVan.Clients.Quanedor.Core.Workflows.Reports.Commands
{
    using FendeVan.Core.Models.Constants;
    using ShortBus;

    public class CreerRapportIllustrationCommand : IAsyncRequest<CreerRapportIllustrationCommandResponse>
    {
        public int PolicyId { get; set; }
    }
}
