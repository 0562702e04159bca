/*
 * Declares the data-access operations for concept and comparison records: a summary of each
 * table's latest update, the list of ids a caller lacks, a lookup of one record, and an
 * insert-or-update for each record type.
 */
using VALVIVIO.IPA.UpdateConcept.BusinessEntity.Reponse;
using VALVIVIO.IPA.UpdateConcept.BusinessEntity.Requete;
using VALVIVIO.IPA.Service.Core.Models.Models;
using FendeVan.Clients.Quanedor.Core.Types.Services;

namespace VALVIVIO.IPA.UpdateConcept.BusinessComponent
{
    public interface IUpdateConcept
    {
        ReponseService<ObtenirStrategieDerniereMAJReponse> ObtenirComparaisonDerniereMAJ();
        ReponseService<ObtenirStrategieDerniereMAJReponse> ObtenirConceptDerniereMAJ();
        ReponseService<ObtenirMiseAJourConceptReponse> ObtenirMiseAJourConcept(ObtenirMiseAJourConceptRequete requete);
        ReponseService<ObtenirConceptReponse> ObtenirConcept(ObtenirConceptRequete requete);
        void MettreAJourConcept(IPACoquilleConcept coquille);
        void MettreAJourComparaison(IPACoquilleComparaison coquille);
    }
}
