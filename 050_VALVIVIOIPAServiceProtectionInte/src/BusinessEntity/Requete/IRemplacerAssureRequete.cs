/*
 * Request to swap insureds on a protection. It holds the id of the insured removed, the id of the
 * one added, and the UpdateCoverageCommand to apply.
 */
using FendeVan.Clients.Quanedor.Core.Workflows.Coverages.Commands;

namespace VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Requete
{
    public interface IRemplacerAssureRequete
    {
        int PoliceId { get; set; }
        int ProtectionId { get; set; }
        int AssureRetireId { get; set; }
        int AssureAjouteId { get; set; }

        UpdateCoverageCommand Command { get; set; }
    }
}
