/*
 * Input for swapping insureds on a health care protection: policy and protection ids, insured
 * type, the removed and added insured ids, and an update command left null by default.
 */
using FendeVan.Clients.Quanedor.Core.Workflows.Coverages.Commands;
using FendeVan.Core.Models.Constants;

namespace VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Requete
{
    public class RemplacerAssureSoinsSanteRequete
    {
        public int PoliceId { get; set; }

        public int ProtectionId { get; set; }

        public InsuredType TypeAssure { get; set; }

        public int AssureRetireId { get; set; }

        public int AssureAjouteId { get; set; }

        public UpdateCoverageCommand Command { get; set; }
    }
}
