/*
 * Request to modify an insured on a protection: three ids, the insured data and the
 * UpdateCoverageCommand to apply. IAssure here resolves through the enclosing BusinessEntity
 * namespace.
 */
using FendeVan.Clients.Quanedor.Core.Workflows.Coverages.Commands;

namespace VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Requete
{
    public interface IModifierAssureRequete
    {
        int PoliceId { get; set; }
        int ProtectionId { get; set; }
        int AssureId { get; set; }
        IAssure Assure { get; set; }
        UpdateCoverageCommand Command { get; set; }
    }
}
