/*
 * Declares a synchronous client with two request/response calls, each taking a request object and
 * returning its matching response type.
 */
using VALVIVIO.IPA.UpdateConcept.BusinessEntity.Requete;

namespace FendeVan.Desktop.CoreNew.Providers.Update
{
    public interface IUpdateConceptServiceClient
    {
        /// <summary>
        /// The response types are written fully qualified, while the request types are resolved
        /// through the using directive.
        /// </summary>
        VALVIVIO.IPA.UpdateConcept.BusinessEntity.Reponse.ObtenirMiseAJourConceptReponse ObtenirMiseAJourConceptDisponible(ObtenirMiseAJourConceptRequete requete);
        VALVIVIO.IPA.UpdateConcept.BusinessEntity.Reponse.ObtenirConceptReponse ObtenirConcept(ObtenirConceptRequete requete);
    }
}
