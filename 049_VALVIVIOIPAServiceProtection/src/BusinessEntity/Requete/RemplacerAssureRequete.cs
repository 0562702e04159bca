/*
 * Request to swap one insured on a protection for another, by removed and added ids.
 * RemplacementAssureSoinsSante fills one from its own request.
 */
using VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Requete;
using FendeVan.Clients.Quanedor.Core.Workflows.Coverages.Commands;

namespace VALVIVIO.IPA.Service.Protection.BusinessEntity.Requete
{
    public class RemplacerAssureRequete : IRemplacerAssureRequete
    {
        public RemplacerAssureRequete()
        {
            // Command starts non-null, though callers may replace it wholesale.
            Command = new UpdateCoverageCommand();
        }
        public int PoliceId { get; set; }
        public int ProtectionId { get; set; }
        public int AssureRetireId { get; set; }
        public int AssureAjouteId { get; set; }
        public UpdateCoverageCommand Command { get; set; }
    }
}
