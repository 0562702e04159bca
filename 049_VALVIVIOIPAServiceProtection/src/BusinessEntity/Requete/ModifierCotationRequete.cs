/*
 * Request to change the special rating of one protection on a policy, with a connection id, the
 * new rating values and an update command.
 */
using VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Requete;
using FendeVan.Clients.Quanedor.Core.Workflows.Coverages.Commands;

namespace VALVIVIO.IPA.Service.Protection.BusinessEntity.Requete
{
    public class ModifierCotationRequete : IModifierCotationRequete
    {
        public ModifierCotationRequete()
        {
            // Command starts non-null so callers can set its fields directly.
            Command = new UpdateCoverageCommand();
        }
        public int PoliceId { get; set; }
        public int ProtectionId { get; set; }
        public string ConnectionId { get; set; }
        public ICotationSpeciale CotationSpeciale { get; set; }

        public UpdateCoverageCommand Command { get; set; }
    }
}
