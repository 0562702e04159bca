/*
 * Request to change a surcharge for one insured on a protection, naming the surcharge type as a
 * string and carrying the insured data and an update command.
 */
using VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Requete;
using FendeVan.Clients.Quanedor.Core.Workflows.Coverages.Commands;

namespace VALVIVIO.IPA.Service.Protection.BusinessEntity.Requete
{
    public class ModifierSurprimeRequete : IModifierSurPrimeRequete
    {
        public ModifierSurprimeRequete()
        {
            // Command starts non-null, as in the other change requests.
            Command = new UpdateCoverageCommand();
        }

        public int PoliceId { get; set; }
        public int ProtectionId { get; set; }
        public int AssureId { get; set; }
        public string TypeSurprime { get; set; }
        public IAssure Assure { get; set; }
        public UpdateCoverageCommand Command { get; set; }
    }
}
