/*
 * Finds the requirement codes for a coverage in a three-level table. The outer key is the chart
 * name, request type and plan code joined together, the next level is amount thresholds, and the
 * last is age thresholds, each holding a list of CodesExigence. The "Default" chart yields no
 * requirements without touching the table. Otherwise the table is read from the rule data context
 * and each key part is checked against the outer keys. The joined key then picks a sub-table, and
 * the amount and then the age pick one bracket whose list is copied out.
 */
using VALVIVIO.TPP.Exceptions.Commun;
using VALVIVIO.TPP.Exigences._42.DeterminerRegles.ObtenirDonnees.Donnees;
using VALVIVIO.TPP.Exigences.Commun;
using System;
using System.Collections.Generic;
using System.Linq;

namespace VALVIVIO.TPP.Exigences._42.DeterminerRegles.Regles.AgeAndAmountView
{
    public class ReqtsAgeAndAmount : IReqtsAgeAndAmount
    {
        #region Attributs
        #region Privés
        private readonly IDonneesRegles _donneesRegles;
        /// <summary>
        /// Set from the context on each non-default call; the validation and lookup helpers read
        /// it, so they must run after that assignment.
        /// </summary>
        private Dictionary<string, Dictionary<decimal, Dictionary<int, List<CodesExigence>>>> _dictionnaireAgeAndAmount;
        #endregion
        #endregion

        #region Constructeurs

        /// <summary>
        /// Création de nouvelle instance
        /// </summary>
        public ReqtsAgeAndAmount(IDonneesRegles donneesRegles)
        { _donneesRegles = donneesRegles; }
        #endregion

        #region Publics

        /// <summary>
        /// Obtention des exigences selon l'âge et le montant.
        /// </summary>
        /// <param name="inputReqtsAgeAndAmount">La carte, le type de demande, le plan, l'âge et le montant.</param>
        public List<CodesExigence> ObtenirReqts(InputReqtsAgeAndAmountDTO inputReqtsAgeAndAmount)
        {
            List<CodesExigence> listeReqts;
            if (inputReqtsAgeAndAmount.ChartNameXPert == "Default")
            { listeReqts = new List<CodesExigence>(); }
            else
            { listeReqts = ObtenirReqtsCasNonDefault(inputReqtsAgeAndAmount); }
            return listeReqts;
        }

        #endregion

        #region Privés

        private List<CodesExigence> ObtenirReqtsCasNonDefault(InputReqtsAgeAndAmountDTO inputReqtsAgeAndAmount)
        {
            _dictionnaireAgeAndAmount = _donneesRegles.Context.DictionnaireAgeAndAmountView;
            List<CodesExigence> listeReqts;
            var sousDictionnaire = ObtenirSousDictionnaire(inputReqtsAgeAndAmount.ChartNameXPert, inputReqtsAgeAndAmount.TypeDemandeXPert, 
                                                                       inputReqtsAgeAndAmount.PlanCodeXPert);
            // A chart, type and plan that each appear somewhere in the keys, but not together as
            // one key, end here with an empty list instead of an error.
            if (sousDictionnaire != null)
            { listeReqts = ObtenirListeReqts(inputReqtsAgeAndAmount.AgeMontant, sousDictionnaire); }
            else
            { listeReqts = new List<CodesExigence>(); }
            return listeReqts;
        }

        private List<CodesExigence> ObtenirListeReqts(AgeMontantDTO ageMontant, Dictionary<decimal, Dictionary<int, List<CodesExigence>>> sousDictionnaire)
        {
            List<CodesExigence> listeReqts = new List<CodesExigence>();
            // The age bracket is searched only inside the chosen amount bracket, so the amount
            // must be resolved first.
            decimal cleAmtMin = (decimal)ObtenirAmtMinimal(sousDictionnaire, ageMontant.Montant);
            int cleAgeMin = (int)ObtenirAgeMinimal(sousDictionnaire, cleAmtMin, ageMontant.Age);
            // AddRange copies the element references into a new list, so changing the returned
            // list leaves the cached table alone.
            listeReqts.AddRange(sousDictionnaire[cleAmtMin][cleAgeMin]);
            return listeReqts;
        }

        /// <summary>
        /// Walks the keys in enumeration order as ascending thresholds and returns the last one not
        /// above amt. With keys 0, 100000 and 500000, an amount of 250000 gives 100000. An amount
        /// of 600000 stops the loop at index 1 because of the Count - 2 bound, and the final check
        /// then moves to 500000. An amount below the first key still gets the first key, a single
        /// key is always returned, and an empty sub-table makes ElementAt throw.
        /// </summary>
        private object ObtenirAmtMinimal(Dictionary<decimal, Dictionary<int, List<CodesExigence>>> sousDictionnaire, decimal amt)
        {
            int index = 0;
            decimal cleActuelle = sousDictionnaire.Keys.ElementAt(index);
            decimal cleSuivante = ObtenirElementSuivant(sousDictionnaire);
            while (amt >= cleSuivante && index < sousDictionnaire.Keys.Count - 2)
            {
                index += 1;
                cleActuelle = sousDictionnaire.Keys.ElementAt(index);
                cleSuivante = sousDictionnaire.Keys.ElementAt(index + 1);
            }

            if (amt >= cleSuivante)
            { cleActuelle = cleSuivante; }
            return cleActuelle;
        }

        /// <summary>
        /// With fewer than two keys the first key serves as the next one, so the bracket walk falls
        /// back to that single key.
        /// </summary>
        private decimal ObtenirElementSuivant(Dictionary<decimal, Dictionary<int, List<CodesExigence>>> sousDictionnaire)
        {
            decimal cleSuivante;
            if (sousDictionnaire.Keys.Count < 2)
            { cleSuivante = sousDictionnaire.Keys.ElementAt(0); }
            else
            { cleSuivante = sousDictionnaire.Keys.ElementAt(1); }
            return cleSuivante;
        }

        /// <summary>
        /// Runs the same bracket walk as for the amount, on the age keys of the chosen amount. The
        /// next key is held as a decimal and converted back, which is exact because it came from an
        /// int key. Age 45 with keys 18, 40 and 60 gives 40.
        /// </summary>
        private object ObtenirAgeMinimal(Dictionary<decimal, Dictionary<int, List<CodesExigence>>> sousDictionnaire, decimal cleAmt, int age)
        {
            int index = 0;
            int cleActuelle = sousDictionnaire[cleAmt].Keys.ElementAt(index);
            decimal cleSuivante = ObtenirElementSuivant(sousDictionnaire, cleAmt);
            while (age >= cleSuivante && index < sousDictionnaire[cleAmt].Keys.Count - 2)
            {
                index += 1;
                cleActuelle = sousDictionnaire[cleAmt].Keys.ElementAt(index);
                cleSuivante = sousDictionnaire[cleAmt].Keys.ElementAt(index + 1);
            }
            if (age >= cleSuivante)
            {
                cleActuelle = Convert.ToInt32(cleSuivante);
            }
            return cleActuelle;
        }

        private decimal ObtenirElementSuivant(Dictionary<decimal, Dictionary<int, List<CodesExigence>>> sousDictionnaire, decimal cleAmt)
        {
            decimal cleSuivante;
            if (sousDictionnaire[cleAmt].Keys.Count < 2)
            { cleSuivante = sousDictionnaire[cleAmt].Keys.ElementAt(0); }
            else
            { cleSuivante = sousDictionnaire[cleAmt].Keys.ElementAt(1); }
            return cleSuivante;
        }

        private Dictionary<decimal, Dictionary<int, List<CodesExigence>>> ObtenirSousDictionnaire(string chartNm, string caseTypCd, string prodCd)
        {
            ValiderCleSousDictionnaire(chartNm, caseTypCd, prodCd);
            return EssaiObtenirSousDictionnaire(chartNm, caseTypCd, prodCd);
        }

        private Dictionary<decimal, Dictionary<int, List<CodesExigence>>> EssaiObtenirSousDictionnaire(string chartNm, string caseTypCd, string prodCd)
        {
            Dictionary<decimal, Dictionary<int, List<CodesExigence>>> sousDictionnaire;
            // The three parts are joined with no separator, so the table's keys must be built the
            // same way.
            if (_dictionnaireAgeAndAmount.ContainsKey(chartNm + caseTypCd + prodCd))
            { sousDictionnaire = _dictionnaireAgeAndAmount[chartNm + caseTypCd + prodCd]; }
            else
            { sousDictionnaire = null; }
            return sousDictionnaire;
        }

        private void ValiderCleSousDictionnaire(string chartNm, string caseTypCd, string prodCd)
        {
            ValiderParam(chartNm, ConstantesExigences.CodesErreur.ChartNmAbsentXPert);
            ValiderParam(caseTypCd, ConstantesExigences.CodesErreur.CaseTypCdAbsentXPert);
            ValiderParam(prodCd, ConstantesExigences.CodesErreur.ProdCdAbsentXPert);
        }

        private void ValiderParam(string param, ConstantesExigences.CodesErreur codeErreur)
        {
            if (!VerifierPresenceParam(param))
            { throw new TPPValidationException((int)codeErreur, param); }
        }

        /// <summary>
        /// A part passes if it occurs as a substring of any outer key, in any position, so this
        /// rejects unknown values but not mismatched combinations. It reads the field, so
        /// ObtenirReqtsCasNonDefault must have set it first; with an empty table every part fails.
        /// </summary>
        public bool VerifierPresenceParam(string param)
        {
            foreach (string keys in _dictionnaireAgeAndAmount.Keys)
            {
                if (keys.Contains(param))
                { return true; }
            }
            return false;
        }
        #endregion
    }
}
