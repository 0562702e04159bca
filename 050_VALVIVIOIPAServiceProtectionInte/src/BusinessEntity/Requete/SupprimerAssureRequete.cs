/*
 * Protection and insured ids for removing an insured; the constructor creates an
 * UpdateCoverageCommand so Command is never null by default.
 */
using FendeVan.Clients.Quanedor.Core.Workflows.Coverages.Commands;

namespace VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Requete
{
    public class SupprimerAssureRequete
    {
        public SupprimerAssureRequete()
        {
            Command = new UpdateCoverageCommand();
        }
        public int ProtectionId { get; set; }

        public int AssureId { get; set; }

        public UpdateCoverageCommand Command { get; set; }
    }
}
