/*
 * Supplies the premium and lightened-surcharge rate lists for a coverage handled as
 * CouvertureTemporaire, a subclass of Couverture. Both overrides follow the same path. They
 * resolve a rate provider from _factory, keyed on the product platform and on the current
 * coverage's protection family, product code and version. They then build an ElementsVariationsBd
 * from the current coverage and the insured, and return the provider's ObtenirTaux list. Both read
 * the inherited DonneesCouvCourante, which must be set before either is called.
 */
using System.Collections.Generic;
using VALVIVIO.IPA.Service.Calcul.Interfaces.VieUniverselle.AccessLayer.DataAccess;
using VALVIVIO.IPA.Service.Calcul.Interfaces.VieUniverselle.Assembleurs.Entree;
using VALVIVIO.IPA.Service.Calcul.Interfaces.VieUniverselle.BusinessComponent;
using VALVIVIO.IPA.Service.Calcul.Interfaces.VieUniverselle.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessEntities;

namespace VALVIVIO.IPA.Service.Calcul.VieUniverselle.BusinessWorkflow
{
    public class CouvertureTemporaire : Couverture
    {
        protected override List<decimal> ObtenirTauxDePrimeAssureVU(IDonneesCouvertures donneesCouvs, IAssure assure)
        {
            var tauxDePrimeAssure = _factory.Resolve<ITauxDePrimeAssureVU>(donneesCouvs.PlateformeProduit, DonneesCouvCourante.FamilleProtection, DonneesCouvCourante.CodeProduit, DonneesCouvCourante.CodeVersionProduit);

            ElementsVariationsBd elementsVariations = ObtenirElementsVariations(assure);

            // The sixth argument is null here, while CouvertureVieEntiere passes FinPmtDesPrimesVU
            // in the same position; the insured amount goes in as MontantAssurance.
            return tauxDePrimeAssure.ObtenirTaux(donneesCouvs.PlateformeProduit, 
                DonneesCouvCourante.FamilleProtection,  
                DonneesCouvCourante.CodeProduit, 
                DonneesCouvCourante.CodeVersionProduit,
                DonneesCouvCourante.MontantAssurance,
                null,
                elementsVariations);   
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
                null,
                elementsVariations);         
        }

        /// <summary>
        /// Combines the product identity and dates from DonneesCouvCourante with the insured's age,
        /// rate category, sex and smoker status; each call builds a new object, so each rate
        /// override gets its own instance.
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
                        CategorieTaux = assure.CategorieTaux,
                        Sexe = assure.Sexe,
                        StatutFumeur = assure.StatutFumeur
                    };
        }
    }
}
