/*
 * Checks an ObtenirReglesExigencesRequest from the top down and stops at the first gap by throwing
 * TPPValidationException with a code from ConstantesExigences.CodesErreur. The four request-level
 * fields are checked first. The list of insured persons must then hold at least one entry, each
 * insured needs an identifier and at least one coverage, and each coverage needs its four fields.
 * Nothing is returned: a call that ends without an exception means every checked value was
 * present.
 */
using VALVIVIO.TPP.Exceptions.Commun;
using VALVIVIO.TPP.Exigences.Commun;
using VALVIVIO.TPP.WCF.Contrat.GestionReglesExigences.Entities;
using VALVIVIO.TPP.WCF.Contrat.GestionReglesExigences.Entities.Request;
using System.Collections.Generic;

namespace VALVIVIO.TPP.Exigences._42.DeterminerRegles.Affaire
{
    public class ValidateurRequete: IValidateurRequete
    {
        #region Constructeurs
        /// <summary>
        /// Cr├®ation de l'instance
        /// </summary>
        public ValidateurRequete()
        { }
        #endregion

        #region Publics

        /// <summary>
        /// Validation d'une requ├¬te non-vide.
        /// </summary>
        public void ValiderRequeteNonVide(ObtenirReglesExigencesRequest request)
        {
            ValiderValeursRequete(request);
            // The Assures and Couvertures lists must not be null, since their Count is read
            // directly; an empty list gets its own error code instead of ParamAbsent.
            ValiderAssures(request.Assures);
        }

        private void ValiderValeursRequete(ObtenirReglesExigencesRequest request)
        {
            ValiderParamNonVide(request.Systeme, nameof(request.Systeme));
            ValiderParamNonVide(request.LigneAffaire, nameof(request.LigneAffaire));
            ValiderParamNonVide(request.Reseau, nameof(request.Reseau));
            ValiderParamNonVide(request.TypePreneur, nameof(request.TypePreneur));
        }

        private void ValiderAssures(List<InfoCouvertureAssure> listeAssures)
        {
            if (listeAssures.Count > 0)
            {
                ValiderListeAssures(listeAssures);
            }
            else
            {
                throw new TPPValidationException((int)ConstantesExigences.CodesErreur.AucunAssure);
            }
        }
        
        private void ValiderListeAssures(List<InfoCouvertureAssure> listeAssures)
        {
            foreach (InfoCouvertureAssure assure in listeAssures)
            {
                // nameof keeps only the last identifier, so the reported name is "Identifiant"
                // whichever type is named before it.
                ValiderParamNonVide(assure.Identifiant, nameof(Assure.Identifiant));
                ValiderCouvertures(assure.Couvertures);
            }
        }

        private void ValiderCouvertures(List<Couverture> listeCouvertures)
        {
            if (listeCouvertures.Count > 0)
            {
                ValiderListeCouvertures(listeCouvertures);
            }
            else
            {
                throw new TPPValidationException((int)ConstantesExigences.CodesErreur.AucunCouverture);
            }

        }

        private void ValiderListeCouvertures(List<Couverture> listeCouvertures)
        {
            foreach (Couverture couverture in listeCouvertures)
            {
                ValiderParamCouverture(couverture);
            }
        }

        private void ValiderParamCouverture(Couverture couverture)
        {
            ValiderParamNonVide(couverture.TypeProtection, nameof(couverture.TypeProtection));
            ValiderParamNonVide(couverture.Plan, nameof(couverture.Plan));
            ValiderParamNonVide(couverture.IndTauxPref, nameof(couverture.IndTauxPref));
            ValiderParamNonVide(couverture.TypeDemande, nameof(couverture.TypeDemande));
        }

        /// <summary>
        /// Whitespace counts as absent, so "  " fails like null or empty. The second argument is
        /// the property name from nameof, such as "Reseau", and travels with the ParamAbsent code
        /// so the caller can tell which field was missing.
        /// </summary>
        private void ValiderParamNonVide(string valeurParam, string nomParam)
        {
            if (string.IsNullOrWhiteSpace(valeurParam))
            {
                throw new TPPValidationException((int)ConstantesExigences.CodesErreur.ParamAbsent, nomParam);
            }
        }

        #endregion
    }
}
