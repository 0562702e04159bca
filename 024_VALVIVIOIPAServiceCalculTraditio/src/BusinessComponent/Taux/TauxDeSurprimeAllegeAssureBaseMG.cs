/*
 * Looks up light extra-premium rates for a coverage whose first supplementary slot has type code 0
 * or -1. ObtenirTaux builds the query with slot 1 only and lets ElementsVariationsPresent act on
 * it. It checks with an ITraitementSurprime from CalculFactory that the base product takes light
 * extra premiums. It switches the query to the slot-1 plan only when the type is 0, then hands the
 * query to the inherited ObtenirRetourTaux. Every other case returns an empty list.
 */
using VALVIVIO.IPA.Service.Calcul.Infrastructure;
using VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessComponent.Taux;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessComponent.Taux;
using System.Collections.Generic;
using DTO = VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessEntities;
using ENV = VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessEntities;

namespace VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessComponent.Taux
{
    public class TauxDeSurprimeAllegeAssureBaseMG : TauxDeSurprimeAllegeAssure, ITauxDeSurprimeAllegeAssureBaseMG
    {
        private readonly CalculFactory _factory;

        public TauxDeSurprimeAllegeAssureBaseMG()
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
                PlanCodePlanSupp1 = donneesCouvCourante.PlanCodePlanSupp1,
                BaremeCodePlanSupp1 = donneesCouvCourante.BaremeCodePlanSupp1,
            };

            // This runs before any product swap.
            ElementsVariationsPresent(elementsVariations, donneesCouvCourante, assure);

            ITraitementSurprime traitementSurprime = _factory.Resolve<ITraitementSurprime>();

            // Eligibility is tested on the coverage's own product and version; the type check runs
            // only when that test passes.
            if (traitementSurprime.EstProduitSurprimeAllege(plateformeProduit, donneesCouvCourante.FamilleProtection, donneesCouvCourante.CodeProduit, donneesCouvCourante.CodeVersionProduit) &&
                VerifierSiTypeBase(elementsVariations))
            {
                MettreAJourProduitSelonTypeCodePlanSupp(elementsVariations);

                ObtenirRetourTaux(plateformeProduit, donneesCouvCourante, elementsVariations, ret);
            }

            return ret;
        }

        private bool VerifierSiTypeBase(ENV.ElementsVariationsBd elementsVariations)
        {
            // Both 0 and -1 qualify here, but only 0 changes the product below.
            return elementsVariations.TypeCodePlanSupp1 == 0 || elementsVariations.TypeCodePlanSupp1 == -1;
        }

        private void MettreAJourProduitSelonTypeCodePlanSupp(ENV.ElementsVariationsBd elementsVariations)
        {
            // Type 0 keeps the base product, then swaps to slot 1's plan and barème. Type -1
            // leaves the query on the base product, so the rates come from it.
            if (elementsVariations.TypeCodePlanSupp1 == 0)
            {
                ConcerverProduitBase(elementsVariations);
                elementsVariations.CodeProduit = elementsVariations.PlanCodePlanSupp1;
                elementsVariations.VersionProduit = elementsVariations.BaremeCodePlanSupp1;
            }
        }
    }
}
