/*
 * Updates the universal-life fund layer columns for one scenario, one projection month at a time,
 * with the math done by the injected business component. Each call first makes sure the list holds
 * a layer column, whose name is built from the scenario and its layer count. Only on months that
 * are whole multiples of Constantes.MOIS_PAR_ANNEE_INT is there more work. The first such month
 * sets up the primary layer. Later ones resize the layer vector, then grow or reduce the funds
 * depending on the sign of the accumulated fund variation. Each of those months ends by updating
 * the reached-age values, and the same list is changed in place and returned.
 */
using VALVIVIO.IPA.Service.Calcul.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Formules.BusinessComponent;
using VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.VieUniverselle.Formules.BusinessComponent;
using System.Collections.Generic;
using System.Linq;

namespace VALVIVIO.IPA.Service.Calcul.VieUniverselle.Formules.BusinessWorkflow
{
    /// <summary>
    /// Classe contenant les méthodes de calcul de la couche des fonds VU
    /// </summary>
    public class CoucheFondsVU : ICoucheFondsVU
    {
        #region Variables privees
        /// <summary>
        /// Business component that holds every layer calculation; this class only decides which of
        /// its methods runs for a given month.
        /// </summary>
        BusinessComponent.ICoucheFondsVU _beCoucheFondsVU;
        #endregion

        #region Constructeurs
        public CoucheFondsVU(BusinessComponent.ICoucheFondsVU beCoucheFondsVU)
        {
            _beCoucheFondsVU = beCoucheFondsVU;
        }
        #endregion

        #region Méthodes publics
        /// <summary>
        /// Methode de creer une colonne en ajoutant le scenario en cours.
        /// </summary>
        /// <param name="colonne"></param>
        /// <param name="idColonne"></param>
        /// <param name="scenarioEnCours"></param>
        /// <returns></returns>
        private IColonne CreerColonneSiInexistante(IColonne colonne, string idColonne, int? scenarioEnCours)
        {
            // An existing column is returned untouched, so its name is kept even if the scenario
            // differs.
            if (colonne == null)
            {
                if (scenarioEnCours != null)
                {
                    // With idColonne "CoucheFondsVU" and scenario 2 the name becomes
                    // "CoucheFondsVU_2"; with no scenario the bare id is used.
                    idColonne = string.Format("{0}_{1}", idColonne, scenarioEnCours);
                }
                colonne = Colonne.Creer(idColonne);
            }

            return colonne;
        }

        /// <summary>
        /// Methode de creer une colonne en ajoutant le scenario en cours et le nombre de couche.
        /// </summary>
        /// <param name="colonne"></param>
        /// <param name="idColonne"></param>
        /// <param name="scenarioEnCours"></param>
        /// <returns></returns>
        private IColonne CreerColonneSiInexistante(IColonne colonne, string idColonne, int? scenarioEnCours, int? couche)
        {
            if (colonne == null)
            {
                // Both values are needed for the two-suffix name: scenario 2 with 3 layers gives
                // "CoucheFondsVU_2_3".
                if (couche != null && scenarioEnCours != null)
                {
                    idColonne = string.Format("{0}_{1}_{2}", idColonne, scenarioEnCours, couche);
                    colonne = Colonne.Creer(idColonne);
                }
                else
                {
                    // Falls back to the one-suffix overload; colonne is still null here, so that
                    // overload does create the column.
                    colonne = CreerColonneSiInexistante(colonne, idColonne, scenarioEnCours);
                }
            }

            return colonne;
        }

        /// <summary>
        /// Calcul des valeurs pour les couches des fonds VU.
        /// </summary>
        /// <param name="colsCoucheFondsVU"></param>
        /// <param name="iDuree"></param>
        /// <param name="scenarioEnCours"></param>
        /// <param name="nbrCoucheFondsVU"></param>
        /// <param name="dureeDepartIemeCoucheFondsVU"></param>
        /// <param name="colVariationFondsAccumuleFinVU"></param>
        /// <param name="colEspace8PctDebutVU"></param>
        /// <param name="ageAtteintReservePTEVU"></param>
        /// <param name="finProjectionIllustrationVU"></param>
        /// <returns></returns>
        public List<IColonne> Calculer(List<IColonne> colsCoucheFondsVU,
                                       int iDuree,
                                       int scenarioEnCours,
                                       List<int> nbrCoucheFondsVU,
                                       List<List<int>> dureeDepartIemeCoucheFondsVU,
                                       IColonne colVariationFondsAccumuleFinVU,
                                       IColonne colEspace8PctDebutVU,
                                       List<List<decimal>> ageAtteintReservePTEVU,
                                       int finProjectionIllustrationVU)
        {
            // Only the first column of the list is checked, so one existing entry is enough to
            // skip creation.
            var colCoucheFondsVU = colsCoucheFondsVU.FirstOrDefault();
            if (colCoucheFondsVU == null)
            {
                // nbrCoucheFondsVU is read at scenarioEnCours - 1, so scenarios are numbered from
                // 1 and scenario 0 would throw an out-of-range error.
                colCoucheFondsVU = CreerColonneSiInexistante(colsCoucheFondsVU.FirstOrDefault(), "CoucheFondsVU", scenarioEnCours, nbrCoucheFondsVU[scenarioEnCours - 1]);
                colsCoucheFondsVU.Add(colCoucheFondsVU);
            }

            // Months in between return the list with no layer calculation.
            if (iDuree % Constantes.MOIS_PAR_ANNEE_INT == FormulesConstantes.NOMBRE_ZERO_INT)
            {
                // The first anniversary sets up the primary layer instead of adapting earlier
                // layers.
                if (iDuree == Constantes.MOIS_PAR_ANNEE_INT)
                {
                    _beCoucheFondsVU.InitialisationCoucheFondsPrimaire(colsCoucheFondsVU, iDuree, scenarioEnCours, nbrCoucheFondsVU, dureeDepartIemeCoucheFondsVU, colVariationFondsAccumuleFinVU, colEspace8PctDebutVU);
                }
                else
                {
                    CalculDureePlusGrandQue12(colsCoucheFondsVU, iDuree, scenarioEnCours, nbrCoucheFondsVU, dureeDepartIemeCoucheFondsVU, colVariationFondsAccumuleFinVU, colEspace8PctDebutVU, finProjectionIllustrationVU);
                }

                // Runs after both the setup and the later-year branch, so reached ages follow each
                // anniversary.
                _beCoucheFondsVU.MettreAJourAgeAtteint(iDuree, scenarioEnCours, colVariationFondsAccumuleFinVU, colEspace8PctDebutVU, ageAtteintReservePTEVU, nbrCoucheFondsVU, finProjectionIllustrationVU);
            }
            // The caller gets back the same list it passed in, now possibly holding the new
            // column.
            return colsCoucheFondsVU;
        }

        /// <summary>
        /// Methode pour faire le calcul quand la duree est plus grand que 12.
        /// </summary>
        /// <param name="colsCoucheFondsVU"></param>
        /// <param name="iDuree"></param>
        /// <param name="scenarioEnCours"></param>
        /// <param name="nbrCoucheFondsVU"></param>
        /// <param name="dureeDepartIemeCoucheFondsVU"></param>
        /// <param name="colVariationFondsAccumuleFinVU"></param>
        /// <param name="colEspace8PctDebutVU"></param>
        /// <param name="finProjectionIllustrationVU"></param>
        private void CalculDureePlusGrandQue12(List<IColonne> colsCoucheFondsVU, int iDuree, int scenarioEnCours, List<int> nbrCoucheFondsVU,
            List<List<int>> dureeDepartIemeCoucheFondsVU, IColonne colVariationFondsAccumuleFinVU, IColonne colEspace8PctDebutVU, int finProjectionIllustrationVU)
        {
            // The layer vector is adapted to the scenario's layer count before growth or decline
            // reads it.
            _beCoucheFondsVU.AdapterVecteurCouches(colsCoucheFondsVU, iDuree, scenarioEnCours, nbrCoucheFondsVU);

            // Growth needs a variation strictly above zero; a zero or negative variation for this
            // month goes to the decline branch.
            if (GestionListeValeur.ObtenirElement(colVariationFondsAccumuleFinVU, iDuree) > FormulesConstantes.NOMBRE_DECIMAL_ZERO)
            {
                // Growth stops at the last month of the illustration horizon: with
                // finProjectionIllustrationVU of 10 and 12 months per year, only months below 120
                // grow.
                if (iDuree < finProjectionIllustrationVU * Constantes.MOIS_PAR_ANNEE_INT)
                {
                    _beCoucheFondsVU.CroissanceDuFonds(colsCoucheFondsVU, iDuree, scenarioEnCours, nbrCoucheFondsVU, dureeDepartIemeCoucheFondsVU, colVariationFondsAccumuleFinVU, colEspace8PctDebutVU);
                }
            }
            else
            {
                // Decline has no horizon check, so it also runs past the end of the illustration.
                _beCoucheFondsVU.DecroissanceDuFonds(colsCoucheFondsVU, iDuree, scenarioEnCours, nbrCoucheFondsVU, colVariationFondsAccumuleFinVU);
            }
        }
        #endregion
    }
}
