/*
 * WCF contract for the maximum annuity amount, wrapping the ObtenirMontantRenteMaximumReponse
 * result in a ReponseService.
 */
using VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Reponse;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Requete;

using FendeVan.Clients.Quanedor.Core.Models.DatabaseContext;
using FendeVan.Clients.Quanedor.Core.Types.Services;

using System.ServiceModel;

namespace VALVIVIO.IPA.Service.Protection.Interface.Services
{
    [ServiceContract]
    public interface IRente
    {
        /// <summary>
        /// Synchronous and takes only the request; the overload below also takes an
        /// IIPAFendeVanDbContext from the caller.
        /// </summary>
        [OperationContract]
        ReponseService<ObtenirMontantRenteMaximumReponse> ObtenirMontantRenteMaximum(ObtenirMontantRenteMaximumRequete requete);

        [OperationContract]
        ReponseService<ObtenirMontantRenteMaximumReponse> ObtenirMontantRenteMaximum(ObtenirMontantRenteMaximumRequete requete, IIPAFendeVanDbContext contexteBD);
    }
}
