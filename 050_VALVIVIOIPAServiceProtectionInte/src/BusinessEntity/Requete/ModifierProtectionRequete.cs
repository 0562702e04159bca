/*
 * Input for modifying a protection: ids, a notification flag, the BusinessEntity Protection
 * holding new data and an update command, all without defaults.
 */
using VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity;
using FendeVan.Clients.Quanedor.Core.Workflows.Coverages.Commands;

namespace VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Requete
{
    public class ModifierProtectionRequete
    {
        public int PoliceId { get; set; }
        public int ProtectionId { get; set; }
        public bool DoitEffectuerNotifications { get; set; }
        public Protection Protection { get; set; }
        public UpdateCoverageCommand Command { get; set; }
    }
}
