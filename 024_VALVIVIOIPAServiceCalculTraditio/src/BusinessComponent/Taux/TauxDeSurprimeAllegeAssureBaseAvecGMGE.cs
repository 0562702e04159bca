/*
 * Looks up light extra-premium rates for a coverage that has a supplementary plan of type code 4,
 * priced against that plan. ObtenirTaux builds the query with both supplementary-plan slots and
 * lets the inherited ElementsVariationsPresent act on it. It asks an ITraitementSurprime from
 * CalculFactory whether the base product takes light extra premiums. Only then does it swap the
 * query's product for the matching plan, and the inherited ObtenirRetourTaux fills the list. Every
 * other case returns an empty list.
 */
using System.Collections.Generic;
using ENV = VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessEntities;
using DTO = VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Infrastructure;
using VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessComponent.Taux;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessComponent.Taux;

namespace VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessComponent.Taux
{
    public class TauxDeSurprimeAllegeAssureBaseAvecGMGE : TauxDeSurprimeAllegeAssure, ITauxDeSurprimeAllegeAssureBaseAvecGMGE
    {
        private readonly CalculFactory _factory;

        public TauxDeSurprimeAllegeAssureBaseAvecGMGE()
        {
            _factory = new CalculFactory();
        }

        public override List<decimal> ObtenirTaux(int plateformeProduit, DTO.IDonneesCouverture donneesCouvCourante, DTO.IAssure assure)
        {
            List<decimal> ret = new List<decimal>();
            ENV.ElementsVariationsBd elementsVariations = new ENV.ElementsVariationsBd
            {
                CodeProduit = donneesCouvCourante.CodeProduit,
                VersionProduit = donneesCouvCourante.CodeVersionProduit,
                CodeTypeDetailVariationProduit = ObtenirTypeDetailVariationProduit(),
                TypeDeTaux = ObtenirTypeDeTaux(),
                Age = assure.Age,
                DateEffectiveCouverture = donneesCouvCourante.DateEffectiveCouverture,
                DateTarificationCouverture = donneesCouvCourante.DateTarificationCouverture,
                IndicateurOptionObligatoire = donneesCouvCourante.IndicateurOptionObligatoire,
                FinPmtDesPrimes = donneesCouvCourante.FinPmtDesPrimes,
                MontantCouverture = donneesCouvCourante.MontantAssurance,
                TypeCodePlanSupp1 = donneesCouvCourante.TypeCodePlanSupp1,
                TypeCodePlanSupp2 = donneesCouvCourante.TypeCodePlanSupp2,
                PlanCodePlanSupp1 = donneesCouvCourante.PlanCodePlanSupp1,
                PlanCodePlanSupp2 = donneesCouvCourante.PlanCodePlanSupp2,
                BaremeCodePlanSupp1 = donneesCouvCourante.BaremeCodePlanSupp1,
                BaremeCodePlanSupp2 = donneesCouvCourante.BaremeCodePlanSupp2,
            };

            // This runs before the product swap, so it sees the base product and version.
            ElementsVariationsPresent(elementsVariations, donneesCouvCourante, assure);

            ITraitementSurprime traitementSurprime = _factory.Resolve<ITraitementSurprime>();

            // Eligibility is tested with the coverage's own product and version, not the swapped
            // ones. The && stops early, so the plan types are checked only for an eligible
            // product.
            if (traitementSurprime.EstProduitSurprimeAllege(plateformeProduit, donneesCouvCourante.FamilleProtection, donneesCouvCourante.CodeProduit, donneesCouvCourante.CodeVersionProduit) &&
                VerifierSiTypeBaseGMGE(elementsVariations))
            {
                MettreAJourProduitSelonTypeCodePlanSupp(elementsVariations);

                ObtenirRetourTaux(plateformeProduit, donneesCouvCourante, elementsVariations, ret);
            }

            return ret;
        }

        private bool VerifierSiTypeBaseGMGE(ENV.ElementsVariationsBd elementsVariations)
        {
            // True when either supplementary slot carries type code 4.
            return elementsVariations.TypeCodePlanSupp1 == 4 || elementsVariations.TypeCodePlanSupp2 == 4;
        }

        private void MettreAJourProduitSelonTypeCodePlanSupp(ENV.ElementsVariationsBd elementsVariations)
        {
            // Slot 1 is tested first, so when both slots hold type 4, slot 1's plan is used.
            // ConcerverProduitBase runs before the overwrite so the original code and version
            // survive in the base fields. For example, base X version 2 with slot 1 plan Y barème
            // 5 queries Y/5 and keeps X/2 as the base.
            if (elementsVariations.TypeCodePlanSupp1 == 4)
            {
                ConcerverProduitBase(elementsVariations);
                elementsVariations.CodeProduit = elementsVariations.PlanCodePlanSupp1;
                elementsVariations.VersionProduit = elementsVariations.BaremeCodePlanSupp1;
            }
            else if (elementsVariations.TypeCodePlanSupp2 == 4)
            {
                ConcerverProduitBase(elementsVariations);
                elementsVariations.CodeProduit = elementsVariations.PlanCodePlanSupp2;
                elementsVariations.VersionProduit = elementsVariations.BaremeCodePlanSupp2;
            }
        }
    }
}
