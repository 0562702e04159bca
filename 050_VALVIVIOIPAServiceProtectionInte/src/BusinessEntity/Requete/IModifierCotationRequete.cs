/*
 * Request to change a protection's special quotation. It carries police and protection ids, a
 * connection id, the quotation data and the UpdateCoverageCommand to apply.
 */
using FendeVan.Clients.Quanedor.Core.Workflows.Coverages.Commands;

namespace VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Requete
{
    public interface IModifierCotationRequete
    {
        int PoliceId { get; set; }
        int ProtectionId { get; set; }
        string ConnectionId { get; set; }
        ICotationSpeciale CotationSpeciale { get; set; }
        UpdateCoverageCommand Command { get; set; }
    }
}
