/*
 * Looks up premium rates for a coverage whose first supplementary plan has type code 5 or 6,
 * querying with that plan's code and scale. ObtenirTaux builds the query from the current coverage
 * and the insured, taking the end of premium payment from FinPmtDesPrimesCie rather than
 * FinPmtDesPrimes. It then runs ElementsVariationsPresent and checks the type code. On a match the
 * product identity is overwritten and MettreAJourRetourTaux performs the lookup. Otherwise only
 * the initial indicator comes back.
 */
using VALVIVIO.IPA.Service.Calcul.Infrastructure;
using VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessComponent.Taux;
using VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessEntities;
using static VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessEntities.Produits;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessComponent.Taux;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessEntities;

namespace VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessComponent.Taux
{
    public class TauxDePrimeAssureCie : TauxDePrimeAssure, ITauxDePrimeAssureCie
    {
        #region -- Fonctions --
        /// <summary>
        /// Only the first plan slot is read, so a code of 5 or 6 in a second slot is never seen
        /// here.
        /// </summary>
        public override IRetourTauxRMC ObtenirTaux(int plateformeProduit, IDonneesCouvertures donneesCouvs, IDonneesCouverture donneesCouvCourante, IAssure assure)
        {
            // Left as built here when slot 1 holds neither 5 nor 6.
            IRetourTauxRMC retour = new RetourTauxRMC
            {
                IndicateurRMCPotentielVerifie = donneesCouvCourante.IndicateurRMCPotentiel
            };
            // Préparer les éléments de variation de la requête
            ElementsVariationsBd elementsVariationsPourRequete = new ElementsVariationsBd
            {
                TypeCodePlanSupp1 = donneesCouvCourante.TypeCodePlanSupp1,
                CodeProduit = donneesCouvCourante.CodeProduit,
                PlanCodePlanSupp1 = donneesCouvCourante.PlanCodePlanSupp1,
                VersionProduit = donneesCouvCourante.CodeVersionProduit,
                BaremeCodePlanSupp1 = donneesCouvCourante.BaremeCodePlanSupp1,
                CodeTypeDetailVariationProduit = ObtenirTypeDetailVariationProduit(),
                TypeDeTaux = ObtenirTypeDeTaux(),
                Age = assure.Age,
                DateEffectiveCouverture = donneesCouvCourante.DateEffectiveCouverture,
                DateTarificationCouverture = donneesCouvCourante.DateTarificationCouverture,
                FinPmtDesPrimes = donneesCouvCourante.FinPmtDesPrimesCie,
                MontantCouverture = donneesCouvCourante.MontantAssurance,
                IndicateurRMCPotentiel = donneesCouvCourante.IndicateurRMCPotentiel
            };
            // Préparer les éléments de variation utilisés dans les vérifications
            ElementsVariationsPresent(elementsVariationsPourRequete, donneesCouvCourante, assure);
            // The swap below has no condition of its own, so this gate alone keeps it from running
            // on other plan types.
            if (VerifierSiTypeCPP(elementsVariationsPourRequete))
            {
                // Must precede the lookup, which reads the product code and version from this same
                // object.
                MettreAJourProduitSelonTypeCodePlanSupp(elementsVariationsPourRequete);
                MettreAJourRetourTaux(plateformeProduit, donneesCouvCourante, elementsVariationsPourRequete, retour);
            }
            return retour;
        }

        /// <summary>
        /// For example, Supp1 = 5 or Supp1 = 6 gives true, and Supp1 = 0 gives false.
        /// </summary>
        private bool VerifierSiTypeCPP(ElementsVariationsBd elementsVariations)
        {
            return elementsVariations.TypeCodePlanSupp1 == 5
                    || elementsVariations.TypeCodePlanSupp1 == 6;
        }

        private void MettreAJourProduitSelonTypeCodePlanSupp(ElementsVariationsBd elementsVariations)
        {
            // Unlike the other plan-type classes shown, this swap does not call
            // ConcerverProduitBase before overwriting the coverage's product code and version.
            elementsVariations.CodeProduit = elementsVariations.PlanCodePlanSupp1;
            elementsVariations.VersionProduit = elementsVariations.BaremeCodePlanSupp1;
        }
        #endregion
    }
}
