/*
 * Request to add an insured: police and protection ids, the IPACoverageEx itself, the
 * UpdateCoverageCommand to apply, and a flag that chooses whether notifications run.
 */
using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Clients.Quanedor.Core.Workflows.Coverages.Commands;

namespace VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Requete
{
    public interface IAjouterAssureRequete
    {
        int PoliceId { get; set; }
        int ProtectionId { get; set; }
        IPACoverageEx Protection { get; set; }
        UpdateCoverageCommand Command { get; set; }
        bool DoitEffectuerNotifications { get; set; }
    }
}
