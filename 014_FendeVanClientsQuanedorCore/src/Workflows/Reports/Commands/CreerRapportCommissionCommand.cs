/*
 * Mediator request that names one policy by id and expects a CreerRapportCommissionCommandResponse
 * from its registered handler.
 */
namespace FendeVan.Clients.Quanedor.Core.Workflows.Reports.Commands
{
    using FendeVan.Clients.Quanedor.Core.Workflows.Reports.Commands.Common;
    using FendeVan.Core.Models.Constants;
    using FendeVan.Core.Workflows.Reports.Commands;

    using ShortBus;

    public class CreerRapportCommissionCommand : IAsyncRequest<CreerRapportCommissionCommandResponse>
    {
        public int PolicyId { get; set; }
    }
}
