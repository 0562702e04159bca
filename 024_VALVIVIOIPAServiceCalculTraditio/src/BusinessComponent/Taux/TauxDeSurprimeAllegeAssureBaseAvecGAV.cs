/*
 * Looks up a reduced surcharge rate for an insured whose coverage carries a supplementary plan
 * with type code 2 in its first or second slot. The result is a list of decimals rather than an
 * IRetourTauxRMC. ObtenirTaux builds the query, runs ElementsVariationsPresent, then asks an
 * ITraitementSurprime from the factory whether the coverage's own product qualifies for a reduced
 * surcharge. Only when it does, and a slot has type code 2, are the plan's code and scale swapped
 * in and ObtenirRetourTaux called with the list. Either condition failing leaves the list empty.
 */
using VALVIVIO.IPA.Service.Calcul.Infrastructure;
using VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessComponent.Taux;
using VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessComponent.Taux;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessEntities;
using System.Collections.Generic;

namespace VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessComponent.Taux
{
    /// <summary>
    /// Libellé de l'ordre de programmation : TSUPA3
    /// Obtenir le taux d'une prestation de surprime allégée sur un plan supplémentaire de type "GAV"
    /// </summary>
    public class TauxDeSurprimeAllegeAssureBaseAvecGAV : TauxDeSurprimeAllegeAssure, ITauxDeSurprimeAllegeAssureBaseAvecGAV
    {
        #region -- Attributs --
        /// <summary>
        /// Set once in the constructor and used on every call to resolve the surcharge service.
        /// </summary>
        private readonly CalculFactory _factory;
        #endregion

        public TauxDeSurprimeAllegeAssureBaseAvecGAV()
        {
            _factory = new CalculFactory();
        }

        /// <summary>
        /// Obtenir le taux de surprime allégée pour un assuré 
        /// </summary>
        /// <param name="plateformeProduit">Plateforme</param>
        /// <param name="donneesCouvCourante">Données courante de protection</param>
        /// <param name="assure">Données courante sur l'assuré</param>        
        /// <returns>Taux de surprime allégée de l'assuré</returns>
        public override List<decimal> ObtenirTaux(int plateformeProduit, IDonneesCouverture donneesCouvCourante, IAssure assure)
        {            
            // The same list is given to ObtenirRetourTaux, and it is returned empty when no lookup
            // takes place.
            List<decimal> retour = new List<decimal>();
            // Préparer les éléments de variation de la requête
            ElementsVariationsBd elementsVariationsPourRequete = new ElementsVariationsBd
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
                BaremeCodePlanSupp2 = donneesCouvCourante.BaremeCodePlanSupp2
            };
            // Préparer les éléments de variation utilisés dans les vérifications
            ElementsVariationsPresent(elementsVariationsPourRequete, donneesCouvCourante, assure);
            // Resolved anew on each call, with no platform or product keys passed to the factory.
            ITraitementSurprime traitementSurprime = _factory.Resolve<ITraitementSurprime>();
            // Reads CodeProduit and CodeVersionProduit from the coverage itself, not from the
            // query object, so the eligibility test is always about the base product and never
            // about the plan swapped in below.
            bool estProduitSurprimeAllege = traitementSurprime.EstProduitSurprimeAllege(plateformeProduit, donneesCouvCourante.FamilleProtection,
                donneesCouvCourante.CodeProduit, donneesCouvCourante.CodeVersionProduit);
            // The service call above runs on every call. With && the plan-type check is evaluated
            // only when the product is eligible, and both must hold for a lookup.
            if(estProduitSurprimeAllege && VerifierSiTypeBaseGAV(elementsVariationsPourRequete))
            {
                // Must precede ObtenirRetourTaux, which reads the product identity from the same
                // query object.
                MettreAJourProduitSelonTypeCodePlanSupp(elementsVariationsPourRequete);
                // Receives the same list that is returned, so whatever it adds is the method's
                // result.
                ObtenirRetourTaux(plateformeProduit, donneesCouvCourante, elementsVariationsPourRequete, retour);
            }
            // For example, an eligible product with Supp1 = 0 and Supp2 = 0 returns an empty list
            // without any lookup.
            return retour;
        }

        /// <summary>
        /// True when either slot holds 2. For example, Supp1 = 1 and Supp2 = 2 gives true.
        /// </summary>
        private bool VerifierSiTypeBaseGAV(ElementsVariationsBd elementsVariations)
        {
            return elementsVariations.TypeCodePlanSupp1 == 2
                || elementsVariations.TypeCodePlanSupp2 == 2;
        }

        private void MettreAJourProduitSelonTypeCodePlanSupp(ElementsVariationsBd elementsVariations)
        {
            // Slot 1 has priority: with both slots at 2, plan 1's codes are used.
            if (elementsVariations.TypeCodePlanSupp1 == 2)
            {
                // Runs while CodeProduit and VersionProduit still hold the coverage's own values,
                // before the lines below replace them.
                ConcerverProduitBase(elementsVariations);
                elementsVariations.CodeProduit = elementsVariations.PlanCodePlanSupp1;
                elementsVariations.VersionProduit = elementsVariations.BaremeCodePlanSupp1;
            }
            else if (elementsVariations.TypeCodePlanSupp2 == 2)
            {
                // Reached only when slot 1 is not 2. For example, Supp1 = 4 and Supp2 = 2
                // substitutes PlanCodePlanSupp2 and BaremeCodePlanSupp2.
                ConcerverProduitBase(elementsVariations);
                elementsVariations.CodeProduit = elementsVariations.PlanCodePlanSupp2;
                elementsVariations.VersionProduit = elementsVariations.BaremeCodePlanSupp2;
            }
        }
    }
}
