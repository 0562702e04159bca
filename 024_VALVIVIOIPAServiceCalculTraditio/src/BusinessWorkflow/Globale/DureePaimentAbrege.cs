using VALVIVIO.IPA.Service.Calcul.Exceptions;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessComponent.Globale;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessEntities.Globale;
using System;
using System.Collections.Generic;

namespace VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessWorkflow.Globale
{
    /// <summary>
    /// Searches iteratively for the shortened payment (eclipse) duration of the current scenario,
    /// reprojecting the policy on each trial duration.
    /// </summary>
    public class DureePaimentAbrege : IDureePaimentAbrege
    {
        private readonly VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessComponent.Globale.IDureePaimentAbrege _bcDureePaiementAbrege;

        /// <summary>
        /// Constructeur par défaut.
        /// </summary>
        /// <param name="bcDureePaiementAbrege">Composant d'affaire de calcul de durée du paiement abregé.</param>
        public DureePaimentAbrege(
            VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessComponent.Globale.IDureePaimentAbrege bcDureePaiementAbrege)
        {
            this._bcDureePaiementAbrege = bcDureePaiementAbrege;
        }

        /// <summary>
        /// Obtenir la durée du paiement abrege
        /// </summary>
        /// <param name="tableauGlobal">Tableau global servant à la recherche dichotomique</param>
        /// <param name="donneesCouvCourante">Données de la couverture courante.</param>
        /// <param name="donneesCouvs">Données des couvertures.</param>
        /// <returns>Durée et code ignorer éclipse.</returns>
        public DureePaiementAbrege ObtenirDuree(Tableau tableauGlobal, IDonneesCouverture donneesCouvCourante, IDonneesCouvertures donneesCouvs)
        {
            // ic counts iterations, starting at 1 on the first pass; the loop gives up after 100.
            var ic = 0;
            // Stays 0 until a duration is found; the loop repeats while it is below 1 and the
            // eclipse is not ignored.
            var dureeEclipse = 0;

            // Assigned on every pass before the loop condition is tested.
            bool ignorerEclipse;
            // Accumulates across iterations, so the components read the history of earlier passes,
            // not just the current one.
            List<bool> listPaiAbregePossible = new List<bool>();

            // The trial duration component writes its columns into tableauIter, which persists
            // across iterations.
            Tableau tableauIter = new Tableau();

            do
            {
                // Gestion boucle infinie
                ic++;
                // Guard against a search that never converges: more than 100 trials ends the
                // calculation with an exception.
                if (ic > 100)
                    throw new ApplicationException("Boucle infinie dans la recherche dichotomique de la durée de l'éclipse");

                // Le numéro d'itération
                donneesCouvs.Iteration = ic;

                // On obtient un durée tentative
                _bcDureePaiementAbrege.ObtenirDureeTentative(donneesCouvs.ScenarioEnCours, 
                    ic, 
                    tableauIter, 
                    donneesCouvs);

                // On initialise le tableau "globale" pour le calcul
                var tableauPiecesDeSimulations = new Tableau();
                // Global columns first, then iteration columns: a fresh table is rebuilt each pass
                // so columns from earlier passes do not accumulate.
                tableauPiecesDeSimulations.ColonneElements.AddRange(tableauGlobal.ColonneElements);
                tableauPiecesDeSimulations.ColonneElements.AddRange(tableauIter.ColonneElements);

                // Traitement de la projection initiale de la police
                _bcDureePaiementAbrege.ProjectionScenarioPAREclipseDePrimes(tableauPiecesDeSimulations, donneesCouvs);
                _bcDureePaiementAbrege.ProjectionScenarioPAR(tableauPiecesDeSimulations, donneesCouvs);

                // Traitement du scenario service illustration paiement abrege
                _bcDureePaiementAbrege.AssignerPaiementAbregePossible(tableauPiecesDeSimulations,
                    donneesCouvs.ScenarioEnCours,
                    donneesCouvs.FinPmtDesPrimesIllustration,
                    donneesCouvs.FinProjectionIllustration,
                    listPaiAbregePossible);

                // Le code indiquant si l'on doit ignorer l'éclipse
                ignorerEclipse = _bcDureePaiementAbrege.IgnorerEclipse(donneesCouvs.ScenarioEnCours,
                    ic,
                    listPaiAbregePossible);

                // Traitement de la projection de la police dans l'itération
                _bcDureePaiementAbrege.ProjectionIterationPAR(tableauPiecesDeSimulations,
                    tableauIter,
                    listPaiAbregePossible,
                    donneesCouvs);
                
                // Si l'on ignore pas l'éclipse        
                // Si la durée tentative provoque l'éclipse, on garde la durée de l'éclipse
                if (!ignorerEclipse)
                    dureeEclipse = _bcDureePaiementAbrege.ObtenirDureeEclipse(ic,
                        donneesCouvs.ScenarioEnCours,
                        tableauIter,
                        listPaiAbregePossible);

            } while (!ignorerEclipse && dureeEclipse < 1);

            // If the eclipse was ignored, the returned duration is whatever was last computed,
            // possibly 0.
            return new DureePaiementAbrege { DureeEclipse = dureeEclipse, IgnorerEclipse = ignorerEclipse };
        }
    }
}
