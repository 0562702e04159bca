/*
 * Async read of a contact record by agent id and async save of one. The read returns the entity
 * bare while the save wraps it in ReponseService; the entity type is qualified because this
 * interface shares its name.
 */
using VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity;
using VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity.Requete;
using FendeVan.Clients.Quanedor.Core.Types.Services;
using System.Threading.Tasks;

namespace VALVIVIO.IPA.Service.Illustration.Interface.BusinessWorkflow
{
    public interface ICoordonneesRepresentant
    {
        Task<BusinessEntity.ICoordonneesRepresentant> ObtenirCoordonneesRepresentant(IObtenirBusinessCardParAgentIdRequete requete);
        Task<ReponseService<BusinessEntity.ICoordonneesRepresentant>> ModifierCoordonneesRepresentant(BusinessEntity.ICoordonneesRepresentant representant);
    }
}
