/*
 * Looks up base premium rates for a coverage whose first or second supplementary plan has type
 * code 2, using that plan's product identity instead of the coverage's own. ObtenirTaux fills one
 * query object from the current coverage and the insured, runs the inherited
 * ElementsVariationsPresent on it, and only then checks the plan type codes. On a match,
 * MettreAJourProduitSelonTypeCodePlanSupp calls ConcerverProduitBase and then swaps CodeProduit
 * and VersionProduit for the plan's code and scale. MettreAJourRetourTaux then does the lookup.
 * With no match, the result comes back with only its initial indicator set.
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
    public class TauxDePrimeAssureBaseAvecGAV : TauxDePrimeAssure, ITauxDePrimeAssureBaseAvecGAV
    {
        #region -- Fonctions --
        /// <summary>
        /// Both plan slots are copied into the query so that the check and the swap can pick either
        /// one. That query object is the only state the private helpers share.
        /// </summary>
        public override IRetourTauxRMC ObtenirTaux(int plateformeProduit, IDonneesCouvertures donneesCouvs, IDonneesCouverture donneesCouvCourante, IAssure assure)
        {
            // If the type check fails, this object is returned exactly as built here.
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
            // Tests the same condition as the swap's two branches, so reaching the swap guarantees
            // that one branch runs.
            if (VerifierSiTypeBaseGAV(elementsVariationsPourRequete))
            {
                // Must precede the lookup so that it queries the plan's product and version rather
                // than the coverage's own.
                MettreAJourProduitSelonTypeCodePlanSupp(elementsVariationsPourRequete);
                MettreAJourRetourTaux(plateformeProduit, donneesCouvCourante, elementsVariationsPourRequete, retour);
            }
            return retour;
        }

        /// <summary>
        /// True when either slot has type code 2. For example, Supp1 = 3 and Supp2 = 2 gives true,
        /// while Supp1 = 0 and Supp2 = 0 gives false.
        /// </summary>
        private bool VerifierSiTypeBaseGAV(ElementsVariationsBd elementsVariations)
        {
            return elementsVariations.TypeCodePlanSupp1 == 2
                || elementsVariations.TypeCodePlanSupp2 == 2;
        }

        private void MettreAJourProduitSelonTypeCodePlanSupp(ElementsVariationsBd elementsVariations)
        {
            // Slot 1 has priority: with both slots at 2, plan 1's code and scale are used and slot
            // 2 is ignored.
            if (elementsVariations.TypeCodePlanSupp1 == 2)
            {
                // Called while CodeProduit and VersionProduit still hold the base coverage's
                // values, before the two lines below overwrite them.
                ConcerverProduitBase(elementsVariations);
                elementsVariations.CodeProduit = elementsVariations.PlanCodePlanSupp1;
                elementsVariations.VersionProduit = elementsVariations.BaremeCodePlanSupp1;
            }
            else if (elementsVariations.TypeCodePlanSupp2 == 2)
            {
                // Reached only when slot 1 is not 2. For example, Supp1 = 0 and Supp2 = 2 swaps in
                // PlanCodePlanSupp2 and BaremeCodePlanSupp2.
                ConcerverProduitBase(elementsVariations);
                elementsVariations.CodeProduit = elementsVariations.PlanCodePlanSupp2;
                elementsVariations.VersionProduit = elementsVariations.BaremeCodePlanSupp2;
            }
        }
        #endregion
    }
}
