/*
 * Reads the base and supplementary policy-fee rates of a product. Both methods build the same
 * query from the product, the version and the coverage's effective and pricing dates, under the
 * FRAIS detail variation, and they differ only in the rate type, FBASE or FSUPP. They resolve the
 * accessor with four keys and take the first column of a single-row result. Any other result
 * returns 0, so a missing rate cannot be told apart from a zero rate.
 */
using VALVIVIO.IPA.Service.Calcul.Infrastructure;
using VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.AccessLayer.DataAccess;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessEntities;
using System;
using System.Data;

namespace VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessComponent.Taux
{
    public class TauxFraisPolice : ITauxFraisPolice
    {
        private readonly CalculFactory _factory;

        public TauxFraisPolice()
        {
            _factory = new CalculFactory();
        }

        /// <summary>
        /// Obtient le taux des frais de base d'un produit
        /// </summary>
        public decimal ObtenirTauxBase(int plateformeProduit, IDonneesCouverture donneesCouvCourante)
        {
            // Stays 0 unless the lookup returns exactly one row.
            decimal result = 0;
            var elementsVariations = new ElementsVariationsBd
            {
                CodeProduit = donneesCouvCourante.CodeProduit,
                VersionProduit = donneesCouvCourante.CodeVersionProduit,
                DateEffectiveCouverture = donneesCouvCourante.DateEffectiveCouverture,
                DateTarificationCouverture = donneesCouvCourante.DateTarificationCouverture,
                CodeTypeDetailVariationProduit = "FRAIS",
                TypeDeTaux = "FBASE"
            };
            
            // No detail-variation key is passed to Resolve here, so the accessor is chosen by
            // platform, family, product and version only.
            DataTable tauxTable = _factory.Resolve<ITauxBdCalcul>(plateformeProduit, donneesCouvCourante.FamilleProtection, elementsVariations.CodeProduit, elementsVariations.VersionProduit)
                                          .ObtenirTauxDurees(elementsVariations);

            if (tauxTable != null && tauxTable.Rows.Count == 1)
            {
                // Convert.ToDecimal accepts any numeric column type, not only decimal, while a
                // DBNull value throws InvalidCastException; columns after the first are ignored.
                result = Convert.ToDecimal(tauxTable.Rows[0].ItemArray[0]);
            }
            return result;
        }

        /// <summary>
        /// Same lookup as ObtenirTauxBase but with rate type FSUPP; the two queries are separate
        /// copies, so a change to one is not picked up by the other.
        /// </summary>
        public decimal ObtenirTauxSupplementaire(int plateformeProduit, IDonneesCouverture donneesCouvCourante)
        {
            decimal result = 0;
            var elementsVariations = new ElementsVariationsBd
            {
                CodeProduit = donneesCouvCourante.CodeProduit,
                VersionProduit = donneesCouvCourante.CodeVersionProduit,
                DateEffectiveCouverture = donneesCouvCourante.DateEffectiveCouverture,
                DateTarificationCouverture = donneesCouvCourante.DateTarificationCouverture,
                CodeTypeDetailVariationProduit = "FRAIS",
                TypeDeTaux = "FSUPP"
            };

            DataTable tauxTable = _factory.Resolve<ITauxBdCalcul>(plateformeProduit, donneesCouvCourante.FamilleProtection, elementsVariations.CodeProduit, elementsVariations.VersionProduit)
                                          .ObtenirTauxDurees(elementsVariations);

            if (tauxTable != null && tauxTable.Rows.Count == 1)
            {
                // Only the first column is read; an empty or multi-row result leaves 0.
                result = Convert.ToDecimal(tauxTable.Rows[0].ItemArray[0]);
            }
            return result;
        }
    }
}
