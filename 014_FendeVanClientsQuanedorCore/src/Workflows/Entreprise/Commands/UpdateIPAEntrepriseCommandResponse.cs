/*
 * Result of an entreprise field update, echoing the EntityId from the command.
 */
using FendeVan.Core.Workflows.Common.Responses;

namespace FendeVan.Clients.Quanedor.Core.Workflows.Entreprise.Commands
{
    public class UpdateIPAEntrepriseCommandResponse : CommandResponse
    {
        public int? EntityId { get; set; }
    }
}
