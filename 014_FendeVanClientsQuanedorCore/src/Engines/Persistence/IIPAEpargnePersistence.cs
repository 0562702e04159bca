using FendeVan.Clients.Quanedor.Core.Engines.Persistence.Requests;
using FendeVan.Clients.Quanedor.Core.Engines.Persistence.Responses;
using System.Threading.Tasks;

namespace FendeVan.Clients.Quanedor.Core.Engines.Persistence
{
    /// <summary>
    /// Saves the savings data of an illustration asynchronously.
    /// </summary>
    public interface IIPAEpargnePersistence
    {
        /// <summary>
        /// Méthode de sauvegarde des données d'épargne pour l'illustration
        /// </summary>
        /// <param name="persistIPAEpargneRequest"></param>
        /// <returns></returns>
        Task<PersistIPAEpargneResponse> PersistIPAEpargne(PersistIPAEpargneRequest persistIPAEpargneRequest);
    }
}
