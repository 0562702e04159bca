/*
 * Request to add an insured to a protection on a policy, carrying the coverage record, an update
 * command and a notification switch.
 */
using VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Requete;
using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Clients.Quanedor.Core.Workflows.Coverages.Commands;

namespace VALVIVIO.IPA.Service.Protection.BusinessEntity.Requete
{
    public class AjouterAssureRequete : IAjouterAssureRequete
    {
        /// <summary>
        /// Notifications default to on and Command starts non-null, so callers can fill in its
        /// fields without creating one.
        /// </summary>
        public AjouterAssureRequete()
        {
            DoitEffectuerNotifications = true;
            Command = new UpdateCoverageCommand();
        }

        public int PoliceId { get; set; }
        public int ProtectionId { get; set; }
        public IPACoverageEx Protection { get; set; }
        public UpdateCoverageCommand Command { get; set; }
        public bool DoitEffectuerNotifications { get; set; }
    }
}
