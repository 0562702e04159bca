/*
 * Returns the premium-refund percentages for an insured, but only for product codes that
 * ITraitementRemboursementDesPrimes accepts; other products get an empty list. ObtenirTaux builds
 * a query from the product, version, age, coverage dates and the premium-payment end shifted by
 * one. ObtenirRetourTaux then reads a single-row table and returns every column after the first as
 * a decimal. Both type-code methods are virtual and both return PCTRP, so a subclass can retarget
 * the lookup.
 */
using VALVIVIO.IPA.Service.Calcul.Infrastructure;
using VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessEntities;
using static VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessEntities.Produits;
using VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessComponent.Taux;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.AccessLayer.DataAccess;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessComponent.Taux;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessEntities;
using System.Collections.Generic;
using System.Data;

namespace VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessComponent.Taux
{
   public class TauxRemboursementDesPrimes : ITauxRemboursementDesPrimes
    {
        /// <summary>
        /// Set once in the constructor and used for both the eligibility service and the data
        /// accessor.
        /// </summary>
        private   CalculFactory _factory;

       protected virtual string ObtenirTypeDetailVariationProduit()
       {
           return "PCTRP";
       }

       protected virtual string ObtenirTypeDeTaux()
       {
           return "PCTRP";
       }

        /// <summary>
        /// Column 0 of the result row is skipped, so rates start at column 1.
        /// </summary>
        private   const int DebutLectureTaux = 1;

        public TauxRemboursementDesPrimes()
        {
            _factory = new CalculFactory();
        }

        public   List<decimal> ObtenirTaux(int plateformeProduit, IDonneesCouverture donneesCouvCourante, IAssure assure)
        {
            List<decimal> retour = new List<decimal>();

            // FinPmtDesPrimes is queried one higher than the coverage value: a coverage whose
            // payments end at 20 queries 21.
            var elementsVariations = new ElementsVariationsBd
                                         {
                                             CodeProduit = donneesCouvCourante.CodeProduit,
                                             VersionProduit = donneesCouvCourante.CodeVersionProduit,
                                             CodeTypeDetailVariationProduit = ObtenirTypeDetailVariationProduit(),
                                             TypeDeTaux = ObtenirTypeDeTaux(),
                                             Age = assure.Age,
                                             DateEffectiveCouverture = donneesCouvCourante.DateEffectiveCouverture,
                                             DateTarificationCouverture = donneesCouvCourante.DateTarificationCouverture,
                                             FinPmtDesPrimes = donneesCouvCourante.FinPmtDesPrimes + 1
                                         };

            // Eligibility depends on the product code alone; version, platform and family are not
            // consulted.
            if (_factory.Resolve<ITraitementRemboursementDesPrimes>().EstProduitAvecRemboursementDesPrimes(elementsVariations.CodeProduit))
            {
                ObtenirRetourTaux(plateformeProduit, donneesCouvCourante, elementsVariations, retour);
            }

            return retour;
        }

        /// <summary>
        /// Appends to the caller's list; with no row or several rows the list is left as it was.
        /// </summary>
        protected  void ObtenirRetourTaux(int plateformeProduit, IDonneesCouverture donneesCouvCourante, ElementsVariationsBd elementsVariations, List<decimal> retour)
        {
            // The fifth Resolve key is ObtenirTypeDeTaux(), not the detail-variation code used in
            // the query. Both give PCTRP here, but a subclass that overrides only one of them gets
            // different values in the key and in the query.
            DataTable tauxTable = _factory.Resolve<ITauxBdCalcul>(plateformeProduit, donneesCouvCourante.FamilleProtection, elementsVariations.CodeProduit, elementsVariations.VersionProduit, ObtenirTypeDeTaux())
                                       .ObtenirTauxDurees(elementsVariations);

            if (tauxTable != null && tauxTable.Rows.Count == 1)
            {
                // Example: a row [x, 0.5, 1.0] appends 0.5 and 1.0; the unboxing cast throws on a
                // non-decimal column.
                int indexRow = 0;
                foreach (var row in tauxTable.Rows[0].ItemArray)
                {
                    if (indexRow >= DebutLectureTaux)
                    {
                        retour.Add((decimal)row);
                    }
                    indexRow++;
                }
            }
        }

    }
}
