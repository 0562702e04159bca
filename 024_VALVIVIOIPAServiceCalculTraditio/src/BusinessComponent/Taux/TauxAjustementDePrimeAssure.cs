/*
 * Looks up premium-adjustment rates for one insured on the current coverage and returns them in an
 * IRetourTauxRMC. Both type hooks of the TauxDePrimeAssure base are overridden to return "AJU", so
 * the query is tagged with that code as both its variation-detail type and its rate type.
 * ObtenirTaux builds the query from the current coverage, the insured's age and two fields of the
 * whole coverage set. It passes the query through ElementsVariationsPresent and then hands it to
 * MettreAJourRetourTaux, with no check on supplementary plan types.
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
    /// Libellé de l'ordre de programmation : A5
    /// Obtenir les taux d'une prestation d'ajustement de prime pour un assuré (1er, 2e, 3e ou 4e formule d'ajustement de prime prise en compte)
    /// </summary>
    public class TauxAjustementDePrimeAssure : TauxDePrimeAssure, ITauxAjustementDePrimeAssure
    {
        #region -- Fonctions --
        /// <summary>
        /// Feeds CodeTypeDetailVariationProduit in the query built by ObtenirTaux and returns the
        /// same literal as the rate-type hook below.
        /// </summary>
        protected override string ObtenirTypeDetailVariationProduit() => "AJU";

        /// <summary>
        /// Feeds TypeDeTaux, so both query fields carry the same code for this class.
        /// </summary>
        protected override string ObtenirTypeDeTaux() => "AJU";

        /// <summary>
        /// Of the classes shown, only this one reads donneesCouvs: ProvincePreneur and
        /// CodeNbreEnfants come from the whole set of coverages, and the other query fields come
        /// from the current coverage or the insured.
        /// </summary>
        public override IRetourTauxRMC ObtenirTaux(int plateformeProduit, IDonneesCouvertures donneesCouvs, IDonneesCouverture donneesCouvCourante, IAssure assure)
        {
            // The return starts with the coverage's own potential indicator as its verified value,
            // before the lookup runs.
            IRetourTauxRMC retour = new RetourTauxRMC
            {
                IndicateurRMCPotentielVerifie = donneesCouvCourante.IndicateurRMCPotentiel
            };
            // Préparer les éléments de variation de la requête
            ElementsVariationsBd elementsVariationsPourRequete = new ElementsVariationsBd
            {
                CodeProduit = donneesCouvCourante.CodeProduit,
                VersionProduit = donneesCouvCourante.CodeVersionProduit,
                CodeTypeDetailVariationProduit = ObtenirTypeDetailVariationProduit(),
                TypeDeTaux = ObtenirTypeDeTaux(),
                DateEffectiveCouverture = donneesCouvCourante.DateEffectiveCouverture,
                DateTarificationCouverture = donneesCouvCourante.DateTarificationCouverture,
                FinPmtDesPrimes = donneesCouvCourante.FinPmtDesPrimes,
                MontantCouverture = donneesCouvCourante.MontantAssurance,
                Age = assure.Age,
                IndicateurRMCPotentiel = donneesCouvCourante.IndicateurRMCPotentiel,
                ProvincePreneur = donneesCouvs.ProvincePreneur,
                RabaisCouple = donneesCouvCourante.RabaisCouple,
                CodeNbreEnfants = donneesCouvs.CodeNbreEnfants
            };
            // Préparer les éléments de variation utilisés dans les vérifications
            ElementsVariationsPresent(elementsVariationsPourRequete, donneesCouvCourante, assure);
            // Runs on every call, because no plan-type condition gates the lookup here, unlike the
            // other premium classes shown.
            MettreAJourRetourTaux(plateformeProduit, donneesCouvCourante, elementsVariationsPourRequete, retour);
            return retour;
        }
        #endregion
    }
}
