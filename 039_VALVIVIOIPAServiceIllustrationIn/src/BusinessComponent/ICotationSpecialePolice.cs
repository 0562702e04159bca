/*
 * Declares asynchronous reading and updating of a policy's special rating, each wrapped in a
 * service response. The read yields a typed response and the update an untyped one, and both
 * members carry WCF OperationContract attributes.
 */
using VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity.Reponse;
using VALVIVIO.IPA.Service.Illustration.Interface.BusinessEntity.Requete;
using FendeVan.Clients.Quanedor.Core.Types.Services;
using System.ServiceModel;
using System.Threading.Tasks;

namespace VALVIVIO.IPA.Service.Illustration.Interface.BusinessComponent
{
    public interface ICotationSpecialePolice
    {
        [OperationContract]
        Task<ReponseService<IObtenirCotationSpecialePoliceReponse>> ObtenirCotationSpecialePolice(IObtenirCotationSpecialePoliceRequete requete);

        [OperationContract]
        Task<ReponseService> ModifierCotationSpecialPolice(IModifierCotationSpecialePoliceRequete requete);
    }
}
