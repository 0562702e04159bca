/*
 * Supplies the premium and lightened-surcharge rate lists for a coverage handled as
 * CouvertureVieEntiere, a subclass of Couverture. Each override resolves a rate provider from
 * _factory, using the platform and the current coverage's protection family, product code and
 * version. It then builds the rate lookup criteria from DonneesCouvCourante and the insured, and
 * returns the provider's ObtenirTaux list. Unlike the temporary coverage, it passes the premium
 * payment end FinPmtDesPrimesVU to the provider and leaves the insured's rate category out of the
 * criteria.
 */
using System.Collections.Generic;
using VALVIVIO.IPA.Service.Calcul.Interfaces.VieUniverselle.AccessLayer.DataAccess;
using VALVIVIO.IPA.Service.Calcul.Interfaces.VieUniverselle.Assembleurs.Entree;
using VALVIVIO.IPA.Service.Calcul.Interfaces.VieUniverselle.BusinessComponent;
using VALVIVIO.IPA.Service.Calcul.Interfaces.VieUniverselle.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessEntities;


namespace VALVIVIO.IPA.Service.Calcul.VieUniverselle.BusinessWorkflow
{
    public class CouvertureVieEntiere : Couverture
    {
        protected override List<decimal> ObtenirTauxDePrimeAssureVU(IDonneesCouvertures donneesCouvs, IAssure assure)
        {
            var tauxDePrimeAssure = _factory.Resolve<ITauxDePrimeAssureVU>(donneesCouvs.PlateformeProduit, DonneesCouvCourante.FamilleProtection, DonneesCouvCourante.CodeProduit, DonneesCouvCourante.CodeVersionProduit);
            var elementsVariations = ObtenirElementsVariations(assure);

            // FinPmtDesPrimesVU fills the sixth position, the one CouvertureTemporaire leaves
            // null, so the rates can depend on when premium payments end.
            return tauxDePrimeAssure.ObtenirTaux(donneesCouvs.PlateformeProduit,
                DonneesCouvCourante.FamilleProtection,
                DonneesCouvCourante.CodeProduit,
                DonneesCouvCourante.CodeVersionProduit,
                DonneesCouvCourante.MontantAssurance,
                DonneesCouvCourante.FinPmtDesPrimesVU,
                elementsVariations );
            
        }

        protected override List<decimal> ObtenirTauxDeSurprimeAllegeAssureVU(IDonneesCouvertures donneesCouvs, IAssure assure)
        {
            ITauxDeSurprimeAllegeAssureVU tauxDeSurprimeAllegeAssure = _factory.Resolve<ITauxDeSurprimeAllegeAssureVU>(donneesCouvs.PlateformeProduit, DonneesCouvCourante.FamilleProtection, DonneesCouvCourante.CodeProduit, DonneesCouvCourante.CodeVersionProduit);

            var elementsVariations = ObtenirElementsVariations(assure);

            return tauxDeSurprimeAllegeAssure.ObtenirTaux(donneesCouvs.PlateformeProduit,
                DonneesCouvCourante.FamilleProtection,
                DonneesCouvCourante.CodeProduit,
                DonneesCouvCourante.CodeVersionProduit,
                DonneesCouvCourante.MontantAssurance,
                DonneesCouvCourante.FinPmtDesPrimesVU,
                elementsVariations);     
        }

        /// <summary>
        /// Same criteria as the temporary coverage except CategorieTaux, which is always null here,
        /// so the lookup never receives the insured's rate category.
        /// </summary>
        protected ElementsVariationsBd ObtenirElementsVariations(IAssure assure)
        {
            return new ElementsVariationsBd()
                    {
                        CodeProduit = DonneesCouvCourante.CodeProduit,
                        VersionProduit = DonneesCouvCourante.CodeVersionProduit,
                        DateEffectiveCouverture = DonneesCouvCourante.DateEffectiveCouverture,
                        DateTarificationCouverture = DonneesCouvCourante.DateTarificationCouverture,
                        Age = assure.Age,
                        CategorieTaux = null,
                        Sexe = assure.Sexe,
                        StatutFumeur = assure.StatutFumeur
                    };
        }
    }
}
