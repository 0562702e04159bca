/*
 * Looks up base premium rates for a coverage whose first or second supplementary plan has type
 * code 1, after substituting that plan's code and scale for the coverage's product and version.
 * ObtenirTaux gathers the coverage, plan-slot and insured data into one query object, runs
 * ElementsVariationsPresent, and then applies the type check. A match leads to
 * ConcerverProduitBase, the product swap and MettreAJourRetourTaux, in that order. With no match,
 * no lookup happens and the result holds only the indicator set at creation.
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
    public class TauxDePrimeAssureBaseAvecGRPD : TauxDePrimeAssure, ITauxDePrimeAssureBaseAvecGRPD
    {
        #region -- Fonctions --
        /// <summary>
        /// Fills both supplementary slots so that either one can be chosen once the check below has
        /// run.
        /// </summary>
        public override IRetourTauxRMC ObtenirTaux(int plateformeProduit, IDonneesCouvertures donneesCouvs, IDonneesCouverture donneesCouvCourante, IAssure assure)
        {
            // The verified indicator starts equal to the coverage's own indicator, and this is all
            // the result carries when the type check fails.
            IRetourTauxRMC retour = new RetourTauxRMC
            {
                IndicateurRMCPotentielVerifie = donneesCouvCourante.IndicateurRMCPotentiel
            };
            // Préparer les éléments de variation de la requête
            ElementsVariationsBd elementsVariationsPourRequete = new ElementsVariationsBd
            {
                TypeCodePlanSupp1 = donneesCouvCourante.TypeCodePlanSupp1,
                TypeCodePlanSupp2 = donneesCouvCourante.TypeCodePlanSupp2,
                CodeProduit = donneesCouvCourante.CodeProduit,
                PlanCodePlanSupp1 = donneesCouvCourante.PlanCodePlanSupp1,
                PlanCodePlanSupp2 = donneesCouvCourante.PlanCodePlanSupp2,
                VersionProduit = donneesCouvCourante.CodeVersionProduit,
                BaremeCodePlanSupp1 = donneesCouvCourante.BaremeCodePlanSupp1,
                BaremeCodePlanSupp2 = donneesCouvCourante.BaremeCodePlanSupp2,
                CodeTypeDetailVariationProduit = ObtenirTypeDetailVariationProduit(),
                TypeDeTaux = ObtenirTypeDeTaux(),
                Age = assure.Age,
                DateEffectiveCouverture = donneesCouvCourante.DateEffectiveCouverture,
                DateTarificationCouverture = donneesCouvCourante.DateTarificationCouverture,
                FinPmtDesPrimes = donneesCouvCourante.FinPmtDesPrimes,
                MontantCouverture = donneesCouvCourante.MontantAssurance,
                IndicateurRMCPotentiel = donneesCouvCourante.IndicateurRMCPotentiel
            };            
            // Préparer les éléments de variation utilisés dans les vérifications
            ElementsVariationsPresent(elementsVariationsPourRequete, donneesCouvCourante, assure);
            // Uses the same conditions as the swap's branches, so a true result always leads to a
            // product substitution before the lookup.
            if(VerifierSiTypeBaseGRPD(elementsVariationsPourRequete))
            {
                // The lookup below reads the product identity from this same object, so the swap
                // has to happen first.
                MettreAJourProduitSelonTypeCodePlanSupp(elementsVariationsPourRequete);
                MettreAJourRetourTaux(plateformeProduit, donneesCouvCourante, elementsVariationsPourRequete, retour);
            }       
            return retour;
        }

        /// <summary>
        /// True when either slot holds 1. For example, Supp1 = 0 and Supp2 = 1 gives true, and
        /// Supp1 = 2 and Supp2 = 4 gives false.
        /// </summary>
        private bool VerifierSiTypeBaseGRPD(ElementsVariationsBd elementsVariations)
        {
            return elementsVariations.TypeCodePlanSupp1 == 1
                || elementsVariations.TypeCodePlanSupp2 == 1;
        }

        private void MettreAJourProduitSelonTypeCodePlanSupp(ElementsVariationsBd elementsVariations)
        {
            // Slot 1 wins when both slots hold 1, and plan 2's codes are then left unused.
            if (elementsVariations.TypeCodePlanSupp1 == 1)
            {
                // Called before the overwrite, while the query still carries the coverage's own
                // product code and version.
                ConcerverProduitBase(elementsVariations);
                elementsVariations.CodeProduit = elementsVariations.PlanCodePlanSupp1;
                elementsVariations.VersionProduit = elementsVariations.BaremeCodePlanSupp1;
            }
            else if(elementsVariations.TypeCodePlanSupp2 == 1)
            {
                // Reached only when slot 1 is not 1. For example, Supp1 = 2 and Supp2 = 1
                // substitutes PlanCodePlanSupp2 and BaremeCodePlanSupp2.
                ConcerverProduitBase(elementsVariations);
                elementsVariations.CodeProduit = elementsVariations.PlanCodePlanSupp2;
                elementsVariations.VersionProduit = elementsVariations.BaremeCodePlanSupp2;
            } 
        }
        #endregion
    }
}
