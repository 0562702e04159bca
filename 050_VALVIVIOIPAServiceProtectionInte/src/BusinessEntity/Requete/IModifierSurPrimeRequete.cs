/*
 * Request to change an extra premium for one insured on a protection. TypeSurprime is a plain
 * string, with no enum to limit its values.
 */
using FendeVan.Clients.Quanedor.Core.Workflows.Coverages.Commands;

namespace VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Requete
{
    public interface IModifierSurPrimeRequete
    {
        int PoliceId { get; set; }

        int ProtectionId { get; set; }

        int AssureId { get; set; }

        string TypeSurprime { get; set; }

        IAssure Assure { get; set; }

        UpdateCoverageCommand Command { get; set; }

    }
}
