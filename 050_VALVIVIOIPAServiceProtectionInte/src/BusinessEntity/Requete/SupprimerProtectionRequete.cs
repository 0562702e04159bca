/*
 * Input for deleting a protection: ids, notification and duration-reset flags, and an update
 * command in the lowercase command property, left null by default.
 */
using FendeVan.Clients.Quanedor.Core.Workflows.Coverages.Commands;
using FendeVan.Core.Models.Constants;

namespace VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Requete
{
    public class SupprimerProtectionRequete
    {
        public int ProtectionId { get; set; }

        public int PoliceId { get; set; }

        public bool EffectuerNotifications { get; set; }

        public UpdateCoverageCommand command { get; set; }

        public bool ReinitialiserDuree { get; set; }
    }
}
