using FendeVan.Clients.Quanedor.Core.Engines.Persistence.Requests;
using FendeVan.Clients.Quanedor.Core.Engines.Persistence.Responses;
using System.Threading.Tasks;

namespace FendeVan.Clients.Quanedor.Core.Engines.Persistence
{
    /// <summary>
    /// Saves the participation data of an illustration asynchronously.
    /// </summary>
    public interface IIPAParticipationPersistence
    {
        /// <summary>
        /// Méthode de sauvegarde de la participation pour l'illustration
        /// </summary>
        /// <param name="persistIPAParticipationRequest"></param>
        /// <returns></returns>
        Task<PersistIPAParticipationResponse> PersistIPAParticipation(PersistIPAParticipationRequest persistIPAParticipationRequest);
    }
}
