/*
 * Exposes two concept-update calls as synchronous JSON posts under api/updateconcept and returns
 * the base helper's result unchanged, so a failed call yields null. The constructor supplies the
 * logger the base helpers write to.
 */
using Common.Logging;
using VALVIVIO.IPA.UpdateConcept.BusinessEntity.Requete;
using VALVIVIO.IPA.UpdateConcept.BusinessEntity.Reponse;

namespace FendeVan.Desktop.CoreNew.Providers.Update
{
    public class UpdateConceptServiceClient : UpdateClientBase, IUpdateConceptServiceClient
    {
        public UpdateConceptServiceClient()
            : base()
        {
            _log = LogManager.GetLogger<UpdateConceptServiceClient>();
        }

        public ObtenirMiseAJourConceptReponse ObtenirMiseAJourConceptDisponible(ObtenirMiseAJourConceptRequete requete)
        {
            return SendRequestAsJson<ObtenirMiseAJourConceptReponse>("api/updateconcept/ObtenirMiseAJourConceptDisponible", requete);
        }

        public ObtenirConceptReponse ObtenirConcept(ObtenirConceptRequete requete)
        {
            return SendRequestAsJson<ObtenirConceptReponse>("api/updateconcept/ObtenirConcept", requete);
        }
    }
}
