/*
 * Declares the workflow-level contract with the same operations as the business component's
 * interface, except that the id-list query is named ObtenirMiseAJourConceptDisponible. The queries
 * return ReponseService wrappers, and the two updates return nothing.
 */
using VALVIVIO.IPA.UpdateConcept.BusinessEntity.Reponse;
using VALVIVIO.IPA.UpdateConcept.BusinessEntity.Requete;
using VALVIVIO.IPA.Service.Core.Models.Models;
using FendeVan.Clients.Quanedor.Core.Types.Services;

namespace VALVIVIO.IPA.UpdateConcept.BusinessWorkflow
{
    public interface IUpdateConcept
    {
        ReponseService<ObtenirMiseAJourConceptReponse> ObtenirMiseAJourConceptDisponible(ObtenirMiseAJourConceptRequete requete);
        ReponseService<ObtenirConceptReponse> ObtenirConcept(ObtenirConceptRequete requete);
        ReponseService<ObtenirStrategieDerniereMAJReponse> ObtenirComparaisonDerniereMAJ();
        ReponseService<ObtenirStrategieDerniereMAJReponse> ObtenirConceptDerniereMAJ();
        void MettreAJourConcept(IPACoquilleConcept coquille);
        void MettreAJourComparaison(IPACoquilleComparaison coquille);
    }
}
