/*
 * Declares asynchronous reading and updating of a representant's contact details: fetching them by
 * request, fetching the raw business card by agent id, and modifying them through a service
 * response that carries the updated entity.
 */
using VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity.Requete;
using FendeVan.Clients.Quanedor.Core.Types.Services;
using FendeVan.Core.Models;
using System.Threading.Tasks;

namespace VALVIVIO.IPA.Service.Illustration.Interface.BusinessComponent
{
    public interface ICoordonneesRepresentant
    {
        Task<BusinessEntity.ICoordonneesRepresentant> ObtenirCoordonneesRepresentant(IObtenirBusinessCardParAgentIdRequete requete);
        Task<BusinessCard> ObtenirBusinessCardParAgentId(int agentId);
        Task<ReponseService<BusinessEntity.ICoordonneesRepresentant>> ModifierCoordonneesRepresentant(BusinessEntity.ICoordonneesRepresentant representant);
    }
}
