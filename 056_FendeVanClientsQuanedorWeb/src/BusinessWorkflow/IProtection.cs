/*
 * Workflow contract for protections and prestations: creating, reading, modifying, deleting and
 * replacing the assured person. Reads are keyed by protection id and creations by police id.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using FendeVan.Clients.Quanedor.Web.Models;

namespace FendeVan.Clients.Quanedor.Web.BusinessWorkflow
{
    public interface IProtection
    {
        Task<ProtectionViewModel> ObtenirViewModel(int protectionId);
        /// <summary>
        /// Returns a list where CreerProtection returns a single view model; both take a
        /// connectionId alongside the police id.
        /// </summary>
        Task<List<ProtectionViewModel>> CreerProtectionSoinsSante(int policeId, string connectionId);
        Task<ProtectionViewModel> CreerProtection(int policeId, string connectionId);
        /// <summary>
        /// assureId is a string here, unlike the int ids used elsewhere.
        /// </summary>
        Task<PrestationViewModel> CreerPrestation(int policeId, string assureId);
        Task SupprimerProtection(int policeId, int protectionId, string connectionId, bool effectuerNotification);
        Task ModifierProtection(FieldChangeInputModel fieldChangeModel);
        Task RemplacerAssure(FieldChangeInputModel fieldChangeModel);
        Task<PrestationViewModel> ObtenirViewModelPrestation(int protectionId);
    }
}
