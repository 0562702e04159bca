/*
 * Brings the local sales strategies, concepts and comparisons, up to date from a web service. The
 * local date of last change and the strategy count for each kind are sent in one request, and the
 * service answers with two lists of ids to refresh. Each id is then fetched one at a time and
 * handed to the local workflow to store. The result is true only when the service reported at
 * least one id and every fetch and store finished without an exception.
 */
using Common.Logging;
using VALVIVIO.IPA.UpdateConcept.BusinessEntity.Requete;
using VALVIVIO.IPA.UpdateConcept.BusinessWorkflow;
using FendeVan.Desktop.CoreNew.Providers.Update;
using System;

namespace FendeVan.Desktop.CoreNew.Helpers
{
    public class ConceptUpdateHelper : IConceptUpdateHelper
    {
        private readonly IUpdateConcept _bwConcept;
        private readonly IUpdateConceptServiceClient _updateConceptServiceClient;

        public ConceptUpdateHelper(IUpdateConcept bcConcept, IUpdateConceptServiceClient updateConceptServiceClient)
        {
            _bwConcept = bcConcept;
            _updateConceptServiceClient = updateConceptServiceClient;
        }

        /// <summary>
        /// Obtient les mise a jour des strategies de vente (concept les comparaisons) via le dialogue avec le service web
        /// </summary>
        /// <returns>True si des mises a jour sont presentes, false si aucune</returns>
        public bool ObtenirMiseAJourStrategiesVentes()
        {
            // Any exception ends the whole sync with false, but updates already stored for earlier
            // ids are not rolled back.
            try
            {
                //obtient information derniere mise a jour concept et comparaison localement
                var conceptDerniereMAJ = _bwConcept.ObtenirConceptDerniereMAJ();
                // Both local states must be read first, since the request carries the date and
                // count of each kind.
                var comparaisonDerniereMAJ = _bwConcept.ObtenirComparaisonDerniereMAJ();

                //obtient liste Id concept et comparaison depuis le service web
                var reponse = _updateConceptServiceClient.ObtenirMiseAJourConceptDisponible(new ObtenirMiseAJourConceptRequete()
                {
                    DateDerniereModificationConcept = conceptDerniereMAJ.Donnees.DateDerniereModification,
                    NombreStrategieConcept = conceptDerniereMAJ.Donnees.NombreStrategie,
                    DateDerniereModificationComparaison = comparaisonDerniereMAJ.Donnees.DateDerniereModification,
                    NombreStrategieComparaison = comparaisonDerniereMAJ.Donnees.NombreStrategie
                });


                //si il y a des concept a mettre a jour
                if (reponse.ListeIdComparaison.Count != 0 || reponse.ListeIdConcept.Count != 0)
                {
                    // Concepts are handled before comparisons, and each id costs one service call
                    // plus one local store, so 5 ids mean 5 round trips.
                    foreach (var id in reponse.ListeIdConcept)
                    {
                        _log.Info("Mise a jour Concept: id = " + id.ToString());
                        var conceptReponse = _updateConceptServiceClient.ObtenirConcept(new ObtenirConceptRequete()
                        {
                            IdCoquille = id,
                            TypeConcept = VALVIVIO.IPA.UpdateConcept.BusinessEntity.TypeConcept.Concept
                        });

                        _bwConcept.MettreAJourConcept(conceptReponse.CoquilleConcept);
                    }

                    // Same loop as for concepts, but the request type and the store method select
                    // the comparison kind.
                    foreach (var id in reponse.ListeIdComparaison)
                    {
                        _log.Info("Mise a jour Concep Comparaisont: id = " + id.ToString());
                        var comparaisonReponse = _updateConceptServiceClient.ObtenirConcept(new ObtenirConceptRequete()
                        {
                            IdCoquille = id,
                            TypeConcept = VALVIVIO.IPA.UpdateConcept.BusinessEntity.TypeConcept.Comparaison
                        });

                        _bwConcept.MettreAJourComparaison(comparaisonReponse.CoquilleComparaison);
                    }

                    // Returned after all ids of both lists are processed, even if one list was
                    // empty.
                    return true;
                }
                else
                {
                    _log.Info("Aucune mise a jour de fichiers Concept");
                }
            }
            catch (Exception e)
            {
                _log.Error(e.ToString());
            }
            // Reached when the service returned no ids or when an exception was caught.
            return false;
        }


        #region Logger

        /// <summary>
        /// Le Logger
        /// </summary>
        private static readonly ILog _log = LogManager.GetLogger<ConceptUpdateHelper>();

        #endregion
    }
}
