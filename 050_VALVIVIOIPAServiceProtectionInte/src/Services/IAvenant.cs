/*
 * WCF service contract for riders: list, create, modify and delete, each an async
 * OperationContract returning a ReponseService. Beyond the three signatures it shares with
 * BusinessWorkflow.IAvenant, it adds ObtenirAvenants.
 */
using VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Reponse;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Requete;

using FendeVan.Clients.Quanedor.Core.Types.Services;

using System.ServiceModel;
using System.Threading.Tasks;

namespace VALVIVIO.IPA.Service.Protection.Interface.Services
{
    [ServiceContract]
    public interface IAvenant
    {
        [OperationContract]
        Task<ReponseService<ObtenirAvenantsReponse>> ObtenirAvenants(ObtenirAvenantsRequete requete);

        [OperationContract]
        Task<ReponseService<CreerAvenantReponse>> CreerAvenant(CreerAvenantRequete requete);

        [OperationContract]
        Task<ReponseService> ModifierAvenant(ModifierAvenantRequete requete);

        [OperationContract]
        Task<ReponseService> SupprimerAvenant(SupprimerAvenantRequete requete);
    }
}
