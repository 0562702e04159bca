/*
 * Gets adjustment rates for an insured. It builds a rate query from the current coverage, the
 * insured and the shared coverage data, then hands it to inherited steps that fill a
 * RetourTauxRMC. The two overridden code methods supply "AJU" as both the detail variation type
 * and the rate type, which is what sets this query apart from its base class.
 */
using VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessComponent.Taux;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessEntities;

namespace VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessComponent.Taux
{
    public class TauxAjustementDePrimeAssureSansRabais : TauxDePrimeAssure, ITauxAjustementDePrimeAssureSansRabais
    {
        /// <summary>
        ///  Retourne le code pour les TypeDetailVariationProduit (SI NSRTCliMDM.CodTypDetlVarProd) lors de la recherche dans la DB
        /// </summary>
        /// <returns>AJU</returns>
        protected override string ObtenirTypeDetailVariationProduit()
        {
            return "AJU";
        }


        /// <summary>
        /// Le type de taux (SI NSRTCliMDM.CodTypTaux) lors de la recherche dans la DB
        /// </summary>
        /// <returns>AJU</returns>
        protected override string ObtenirTypeDeTaux()
        {
            return "AJU";
        }

        /// <returns>Dtx50033Table correspond à  Private Function dtx50023b TableauTauxPraIdxDurees.</returns> 
        public override IRetourTauxRMC ObtenirTaux(int plateformeProduit, IDonneesCouvertures donneesCouvs, IDonneesCouverture donneesCouvCourante, IAssure assure)
        {

            // The verified flag starts as a copy of the coverage's potential flag, and both rate
            // lists start empty from the RetourTauxRMC constructor.
            var retourTauxRMC = new RetourTauxRMC() { IndicateurRMCPotentielVerifie = donneesCouvCourante.IndicateurRMCPotentiel };

            // The two codes come from the overridable methods rather than from literals, so a
            // subclass can change them and still reuse this query.
            var elementsVariations = new ElementsVariationsBd()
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

            // Called before MettreAJourRetourTaux, so that call receives the query after this step
            // has worked on it.
            ElementsVariationsPresent(elementsVariations, donneesCouvCourante, assure);
            MettreAJourRetourTaux(plateformeProduit, donneesCouvCourante, elementsVariations, retourTauxRMC);

            return retourTauxRMC;
        }

        public override void ActualiseElementsVariationsRequete(int plateformeProduit, IDonneesCouverture donneesCouvCourante, ElementsVariationsBd elementsVariations)
        {
            // The base adjustments run first. For platform 1037400005 the EV1 value of 0 set below
            // replaces whatever the base assigned; other platforms keep the base value.
            base.ActualiseElementsVariationsRequete(plateformeProduit, donneesCouvCourante, elementsVariations);

            if (plateformeProduit == 1037400005)
                elementsVariations.EV1 = (0);
        }
    }
}
