/*
 * Request for deleting one IPAEntreprise, identified by IPAEntrepriseId. PolicyId selects the
 * policy to mark obsolete and revalidate.
 */
using ShortBus;
using FendeVan.Core.Workflows.Common.Responses;
using FendeVan.Core.Infrastructure.Types.Enums;

namespace FendeVan.Clients.Quanedor.Core.Workflows.Entreprise.Commands
{
    public class DeleteIPAEntrepriseCommand : IAsyncRequest<CommandResponse>
    {
        public int PolicyId { get; set; }
        public int IPAEntrepriseId { get; set; }
        public string ConnectionId { get; set; }
        public CommandActionType ActionType { get; set; }
    }
}
