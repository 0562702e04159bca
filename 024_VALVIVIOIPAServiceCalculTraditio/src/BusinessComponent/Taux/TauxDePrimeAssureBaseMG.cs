/*
 * Looks up base premium rates in two cases. The first is when the first supplementary plan has
 * type code 0. The second is when it has code -1 and the coverage's family is
 * ProtectionInvaliditeTitulaireAccidentMaladie or ProtectionInvaliditeConjointAccidentMaladie.
 * Only the first plan slot is copied into the query, so a second plan is never consulted. With
 * code 0, ConcerverProduitBase runs and the plan's code and scale replace the coverage's before
 * MettreAJourRetourTaux. With code -1 and a matching family, the lookup keeps the coverage's own
 * product and version. In every other case no lookup happens.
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
    /// <summary>
    /// Libellé de l'ordre de programmation : A2
    /// Obtenir les taux d'une prestation base ou base avec plan supplémentaire de type MG (Maladies graves)
    /// </summary>
    public class TauxDePrimeAssureBaseMG : TauxDePrimeAssure, ITauxDePrimeAssureBaseMG
    {
        #region -- Fonctions --
        /// <summary>
        /// Unlike the two-slot classes, only TypeCodePlanSupp1, PlanCodePlanSupp1 and
        /// BaremeCodePlanSupp1 are set here.
        /// </summary>
        public override IRetourTauxRMC ObtenirTaux(int plateformeProduit, IDonneesCouvertures donneesCouvs, IDonneesCouverture donneesCouvCourante, IAssure assure)
        {
            // Returned as built when the base check fails, for example for Supp1 = 2 or for Supp1
            // = -1 with any other family.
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
                FinPmtDesPrimes = donneesCouvCourante.FinPmtDesPrimes,
                MontantCouverture = donneesCouvCourante.MontantAssurance,
                IndicateurRMCPotentiel = donneesCouvCourante.IndicateurRMCPotentiel
            };
            // Préparer les éléments de variation utilisés dans les vérifications
            ElementsVariationsPresent(elementsVariationsPourRequete, donneesCouvCourante, assure);
            // Passes the coverage too, because the -1 case depends on its FamilleProtection, which
            // the query object does not carry.
            if (VerifierSiTypeBase(donneesCouvCourante, elementsVariationsPourRequete))
            {
                // For the -1 case this call changes nothing, so the lookup runs on the coverage's
                // original product and version.
                MettreAJourProduitSelonTypeCodePlanSupp(elementsVariationsPourRequete);
                MettreAJourRetourTaux(plateformeProduit, donneesCouvCourante, elementsVariationsPourRequete, retour);
            }
            return retour;
        }

        /// <summary>
        /// For example, Supp1 = 0 gives true for any family, and Supp1 = -1 gives true only for the
        /// two named families.
        /// </summary>
        private bool VerifierSiTypeBase(IDonneesCouverture donneesCouvCourante, ElementsVariationsBd elementsVariations)
        {
            return (elementsVariations.TypeCodePlanSupp1 == 0 || (elementsVariations.TypeCodePlanSupp1 == -1 &&
                    (donneesCouvCourante.FamilleProtection == FamilleProtection.ProtectionInvaliditeTitulaireAccidentMaladie || donneesCouvCourante.FamilleProtection == FamilleProtection.ProtectionInvaliditeConjointAccidentMaladie)));
        }

        private void MettreAJourProduitSelonTypeCodePlanSupp(ElementsVariationsBd elementsVariations)
        {
            // Only code 0 triggers a swap. The -1 case passes the gate but keeps the base product.
            if (elementsVariations.TypeCodePlanSupp1 == 0)
            {
                // Runs while the query still holds the coverage's product code and version, before
                // the plan's values replace them.
                ConcerverProduitBase(elementsVariations);
                elementsVariations.CodeProduit = elementsVariations.PlanCodePlanSupp1;
                elementsVariations.VersionProduit = elementsVariations.BaremeCodePlanSupp1;
            }
        }
        #endregion
    }
}
