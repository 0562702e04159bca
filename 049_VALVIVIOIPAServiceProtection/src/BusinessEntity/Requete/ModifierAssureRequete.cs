/*
 * Request to change one insured on a protection of a policy, carrying the new insured data and an
 * update command.
 */
using VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Requete;
using FendeVan.Clients.Quanedor.Core.Workflows.Coverages.Commands;

namespace VALVIVIO.IPA.Service.Protection.BusinessEntity.Requete
{
    public class ModifierAssureRequete : IModifierAssureRequete
    {
        /// <summary>
        /// Command is created here so it is never null on a fresh request.
        /// </summary>
        public ModifierAssureRequete()
        {
            Command = new UpdateCoverageCommand();
        }

        public int PoliceId { get; set; }
        public int ProtectionId { get; set; }
        public int AssureId { get; set; }
        public IAssure Assure { get; set; }
        public UpdateCoverageCommand Command { get; set; }
    }
}
