/*
 * Computes the maximum annuity amount synchronously. One overload takes only the request; the
 * other also takes an IIPAFendeVanDbContext supplied by the caller. Both return the response bare,
 * without the ReponseService wrapper used by Services.IRente.
 */
using VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Reponse;
using VALVIVIO.IPA.Service.Protection.Interface.BusinessEntity.Requete;

using FendeVan.Clients.Quanedor.Core.Models.DatabaseContext;

namespace VALVIVIO.IPA.Service.Protection.Interface.BusinessWorkflow
{
    public interface IMontantRenteMaximum
    {
        ObtenirMontantRenteMaximumReponse Obtenir(ObtenirMontantRenteMaximumRequete requete);
        ObtenirMontantRenteMaximumReponse Obtenir(ObtenirMontantRenteMaximumRequete requete, IIPAFendeVanDbContext contexteBD);
    }
}
