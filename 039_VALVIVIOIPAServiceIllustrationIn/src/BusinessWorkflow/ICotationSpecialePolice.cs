/*
 * Async read and write of a police's special-quote flags. The read wraps the flags plus Plateforme
 * in ReponseService; the write returns a ReponseService with no payload. Both are keyed by a
 * PoliceId inside their request.
 */
using VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity;
using VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity.Requete;
using VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity.Reponse;
using FendeVan.Clients.Quanedor.Core.Types.Services;
using System.Threading.Tasks;

namespace VALVIVIO.IPA.Service.Illustration.Interface.BusinessWorkflow
{
    public interface ICotationSpecialePolice
    {
        Task<ReponseService<IObtenirCotationSpecialePoliceReponse>> ObtenirCotationsSpecialesPolice(IObtenirCotationSpecialePoliceRequete requete);
        Task<ReponseService> ModifierCotationSpecialePolice(IModifierCotationSpecialePoliceRequete requete);
    }
}
