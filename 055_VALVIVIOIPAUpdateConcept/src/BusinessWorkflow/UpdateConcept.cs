/*
 * Workflow layer that passes each call unchanged to the injected business component and returns
 * its result as is. It keeps no state of its own beyond that component. Callers can read the
 * latest dates and counts, check for available updates, fetch a shell, and then apply concept or
 * comparison updates.
 */
using VALVIVIO.IPA.UpdateConcept.BusinessComponent;
using VALVIVIO.IPA.UpdateConcept.BusinessEntity.Reponse;
using VALVIVIO.IPA.UpdateConcept.BusinessEntity.Requete;
using VALVIVIO.IPA.Service.Core.Models.Models;
using FendeVan.Clients.Quanedor.Core.Types.Services;

namespace VALVIVIO.IPA.UpdateConcept.BusinessWorkflow
{
    public class UpdateConcept : IUpdateConcept
    {
        private readonly BusinessComponent.IUpdateConcept _bcUpdateConcept;

        public UpdateConcept(BusinessComponent.IUpdateConcept bcUpdateConcept)
        {
            _bcUpdateConcept = bcUpdateConcept;
        }

        public ReponseService<ObtenirConceptReponse> ObtenirConcept(ObtenirConceptRequete requete)
        {
            return _bcUpdateConcept.ObtenirConcept(requete);
        }

        public ReponseService<ObtenirStrategieDerniereMAJReponse> ObtenirComparaisonDerniereMAJ()
        {
            return _bcUpdateConcept.ObtenirComparaisonDerniereMAJ();
        }

        public ReponseService<ObtenirStrategieDerniereMAJReponse> ObtenirConceptDerniereMAJ()
        {
            return _bcUpdateConcept.ObtenirConceptDerniereMAJ();
        }

        /// <summary>
        /// Calls the component's ObtenirMiseAJourConcept, whose name differs from this method's.
        /// </summary>
        public ReponseService<ObtenirMiseAJourConceptReponse> ObtenirMiseAJourConceptDisponible(ObtenirMiseAJourConceptRequete requete)
        {
            return _bcUpdateConcept.ObtenirMiseAJourConcept(requete);
        }

        /// <summary>
        /// Both update methods return void, so failures reach the caller only as exceptions thrown
        /// by the component.
        /// </summary>
        public void MettreAJourConcept(IPACoquilleConcept coquille)
        {
            _bcUpdateConcept.MettreAJourConcept(coquille);
        }

        public void MettreAJourComparaison(IPACoquilleComparaison coquille)
        {
            _bcUpdateConcept.MettreAJourComparaison(coquille);
        }
    }
}
