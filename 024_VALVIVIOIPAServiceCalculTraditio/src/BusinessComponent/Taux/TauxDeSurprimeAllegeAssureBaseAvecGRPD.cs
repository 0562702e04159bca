/*
 * Looks up light extra-premium rates for a coverage that has a supplementary plan of type code 1,
 * priced against that plan. ObtenirTaux builds the query with both supplementary-plan slots and
 * lets the inherited ElementsVariationsPresent act on it. It checks with an ITraitementSurprime
 * from CalculFactory that the base product takes light extra premiums. Only then does it replace
 * the query's product with the type-1 plan and its barème before the inherited ObtenirRetourTaux
 * fills the list. Any other case returns an empty list.
 */
using System.Collections.Generic;
using ENV = VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessEntities;
using DTO = VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Infrastructure;
using VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessComponent.Taux;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessComponent.Taux;

namespace VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessComponent.Taux
{
    public class TauxDeSurprimeAllegeAssureBaseAvecGRPD : TauxDeSurprimeAllegeAssure, ITauxDeSurprimeAllegeAssureBaseAvecGRPD
    {
        private readonly CalculFactory _factory;

        public TauxDeSurprimeAllegeAssureBaseAvecGRPD()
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

            // The eligibility test uses the coverage's own product and version; the && skips the
            // type check when that test fails.
            if (traitementSurprime.EstProduitSurprimeAllege(plateformeProduit, donneesCouvCourante.FamilleProtection, donneesCouvCourante.CodeProduit, donneesCouvCourante.CodeVersionProduit) &&
                VerifierSiTypeBaseGRPD(elementsVariations))
            {
                MettreAJourProduitSelonTypeCodePlanSupp(elementsVariations);

                ObtenirRetourTaux(plateformeProduit, donneesCouvCourante, elementsVariations, ret);
            }

            return ret;
        }

        private bool VerifierSiTypeBaseGRPD(ENV.ElementsVariationsBd elementsVariations)
        {
            // True when either supplementary slot carries type code 1.
            return elementsVariations.TypeCodePlanSupp1 == 1 || elementsVariations.TypeCodePlanSupp2 == 1;
        }

        private void MettreAJourProduitSelonTypeCodePlanSupp(ENV.ElementsVariationsBd elementsVariations)
        {
            // Slot 1 wins when both slots hold type 1. ConcerverProduitBase must run before
            // CodeProduit and VersionProduit are overwritten, or the base product would be lost.
            // For example, base X version 2 with slot 2 plan Z barème 3 and slot 1 of another type
            // queries Z/3 and keeps X/2 as the base.
            if (elementsVariations.TypeCodePlanSupp1 == 1)
            {
                ConcerverProduitBase(elementsVariations);
                elementsVariations.CodeProduit = elementsVariations.PlanCodePlanSupp1;
                elementsVariations.VersionProduit = elementsVariations.BaremeCodePlanSupp1;
            }
            else if (elementsVariations.TypeCodePlanSupp2 == 1)
            {
                ConcerverProduitBase(elementsVariations);
                elementsVariations.CodeProduit = elementsVariations.PlanCodePlanSupp2;
                elementsVariations.VersionProduit = elementsVariations.BaremeCodePlanSupp2;
            }
        }
    }
}
