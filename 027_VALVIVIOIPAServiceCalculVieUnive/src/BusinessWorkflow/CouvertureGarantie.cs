/*
 * Coverage whose premium and lightened extra-premium rates depend on product, version, coverage
 * dates and insured age, with rate category, sex and smoker status sent as null. Each override
 * resolves its rate component from the factory using the coverage keys and builds the lookup
 * criteria for the insured. It passes them along with MontantAssurance and FinPmtDesPrimesVU,
 * which InitialiserContenuProjections sets before AssignerTaux calls these hooks.
 */
using System.Collections.Generic;
using static VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessEntities.Produits;
using VALVIVIO.IPA.Service.Calcul.Interfaces.VieUniverselle.BusinessComponent;

using VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessEntities;

namespace VALVIVIO.IPA.Service.Calcul.VieUniverselle.BusinessWorkflow
{
    public class CouvertureGarantie : Couverture
    {
        /// <summary>
        /// AssignerTaux appends the returned list to the insured's TauxDePrimeAssureVU; the rates
        /// are requested for the coverage amount and the payment horizon FinPmtDesPrimesVU.
        /// </summary>
        protected override List<decimal> ObtenirTauxDePrimeAssureVU(Interfaces.VieUniverselle.BusinessEntities.IDonneesCouvertures donneesCouvs, Interfaces.VieUniverselle.BusinessEntities.IAssure assure)
        {
            var tauxDePrimeAssure = _factory.Resolve<ITauxDePrimeAssureVU>(donneesCouvs.PlateformeProduit,
                DonneesCouvCourante.FamilleProtection,
                DonneesCouvCourante.CodeProduit, DonneesCouvCourante.CodeVersionProduit);

            var elementsVariations = ObtenirElementsVariations(assure);

            return tauxDePrimeAssure.ObtenirTaux(
                        donneesCouvs.PlateformeProduit,
                        DonneesCouvCourante.FamilleProtection,
                        DonneesCouvCourante.CodeProduit, DonneesCouvCourante.CodeVersionProduit,
                        DonneesCouvCourante.MontantAssurance, DonneesCouvCourante.FinPmtDesPrimesVU, elementsVariations);
        }


        /// <summary>
        /// Same lookup as the premium rates but through the extra-premium component; the result is
        /// appended to TauxDeSurprimeAllegeAssureVU.
        /// </summary>
        protected override List<decimal> ObtenirTauxDeSurprimeAllegeAssureVU(Interfaces.VieUniverselle.BusinessEntities.IDonneesCouvertures donneesCouvs, Interfaces.VieUniverselle.BusinessEntities.IAssure assure)
        {
            var tauxDeSurprimeAllegeAssure = _factory.Resolve<ITauxDeSurprimeAllegeAssureVU>(donneesCouvs.PlateformeProduit,
                DonneesCouvCourante.FamilleProtection,
                DonneesCouvCourante.CodeProduit, DonneesCouvCourante.CodeVersionProduit);

            var elementsVariations = ObtenirElementsVariations(assure);

            return tauxDeSurprimeAllegeAssure.ObtenirTaux(
                        donneesCouvs.PlateformeProduit,
                        DonneesCouvCourante.FamilleProtection,
                        DonneesCouvCourante.CodeProduit, DonneesCouvCourante.CodeVersionProduit,
                        DonneesCouvCourante.MontantAssurance, DonneesCouvCourante.FinPmtDesPrimesVU, elementsVariations);
        }

        /// <summary>
        /// Only the age changes from one insured to another, so two insureds of the same age get
        /// identical criteria and therefore the same lookup.
        /// </summary>
        protected ElementsVariationsBd ObtenirElementsVariations(Interfaces.VieUniverselle.BusinessEntities.IAssure assure)
        {
            return new ElementsVariationsBd
            {
                CodeProduit = DonneesCouvCourante.CodeProduit,
                VersionProduit = DonneesCouvCourante.CodeVersionProduit,
                DateEffectiveCouverture = DonneesCouvCourante.DateEffectiveCouverture,
                DateTarificationCouverture = DonneesCouvCourante.DateTarificationCouverture,
                Age = assure.Age,
                CategorieTaux = null,
                Sexe = null,
                StatutFumeur = null
            };
        }
    }
}
