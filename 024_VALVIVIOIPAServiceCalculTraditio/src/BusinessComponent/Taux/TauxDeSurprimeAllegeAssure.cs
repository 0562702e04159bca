/*
 * Looks up the surcharge rates for one insured on one coverage. ObtenirTaux fills an
 * ElementsVariationsBd with the product, dates, age, premium-payment end and coverage amount, then
 * lets the inherited ElementsVariationsPresent complete it. It then asks ITraitementSurprime
 * whether the product qualifies. Only then does ObtenirRetourTaux refine the query with the
 * inherited ActualiseElementsVariationsRequete, read the rate table and copy its single row into
 * the list. A product that does not qualify yields an empty list rather than zeros, and subclasses
 * change the lookup by overriding the two type-code methods.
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
    public class TauxDeSurprimeAllegeAssure : VarieParEVs, ITauxDeSurprimeAllegeAssure
    {
        /// <summary>
        /// Created once per instance; the eligibility service and the data accessor are resolved
        /// through it on every call rather than held.
        /// </summary>
        private readonly CalculFactory _factory;

        public TauxDeSurprimeAllegeAssure()
        {
            _factory = new CalculFactory();
        }

        /// <summary>
        /// Detail-variation code that is placed in the query and also passed as the last key when
        /// resolving the data accessor; override it to query another detail variation.
        /// </summary>
        protected virtual string ObtenirTypeDetailVariationProduit()
        {
            return "CA";
        }

        protected virtual string ObtenirTypeDeTaux()
        {
            return "SURP";
        }

        public virtual List<decimal> ObtenirTaux(int plateformeProduit, IDonneesCouverture donneesCouvCourante, IAssure assure)
        {
            List<decimal> retour = new List<decimal>();

            ElementsVariationsBd elementsVariations = new ElementsVariationsBd
            {
                CodeProduit = donneesCouvCourante.CodeProduit,
                VersionProduit = donneesCouvCourante.CodeVersionProduit,
                CodeTypeDetailVariationProduit = ObtenirTypeDetailVariationProduit(),
                TypeDeTaux = ObtenirTypeDeTaux(),
                Age = assure.Age,
                DateEffectiveCouverture = donneesCouvCourante.DateEffectiveCouverture,
                DateTarificationCouverture = donneesCouvCourante.DateTarificationCouverture,
                FinPmtDesPrimes = donneesCouvCourante.FinPmtDesPrimes,
                MontantCouverture = donneesCouvCourante.MontantAssurance
            };

            ElementsVariationsPresent(elementsVariations, donneesCouvCourante, assure);

            // The check uses the product code and version as they stand after
            // ElementsVariationsPresent, not the raw coverage values.
            if (_factory.Resolve<ITraitementSurprime>().EstProduitSurprimeAllege(plateformeProduit, donneesCouvCourante.FamilleProtection, elementsVariations.CodeProduit, elementsVariations.VersionProduit))
            {
                ObtenirRetourTaux(plateformeProduit, donneesCouvCourante, elementsVariations, retour);
            }

            return retour;
        }

        /// <summary>
        /// Appends to the caller's list instead of returning a new one.
        /// </summary>
        protected void ObtenirRetourTaux(int plateformeProduit, IDonneesCouverture donneesCouvCourante, ElementsVariationsBd elementsVariations, List<decimal> retour)
        {
            // Runs before the accessor is resolved, so any product code or version it sets decides
            // which accessor is chosen.
            ActualiseElementsVariationsRequete(plateformeProduit, donneesCouvCourante, elementsVariations);

            DataTable tauxTable = _factory.Resolve<ITauxBdCalcul>(plateformeProduit, donneesCouvCourante.FamilleProtection, elementsVariations.CodeProduit, elementsVariations.VersionProduit, elementsVariations.CodeTypeDetailVariationProduit)
                                          .ObtenirTauxDurees(elementsVariations);

            // Exactly one row is required; no row or several rows leave retour untouched. Each
            // column becomes one rate in column order, and the unboxing cast throws if a column is
            // not a boxed decimal, DBNull included.
            if (tauxTable != null && tauxTable.Rows.Count == 1)
            {
                foreach (var row in tauxTable.Rows[0].ItemArray)
                {
                    retour.Add((decimal)row);
                }
            }
        }

        /// <summary>
        /// Copies the current product code and version into the base-product fields of the same
        /// query object.
        /// </summary>
        protected virtual void ConcerverProduitBase(ElementsVariationsBd elementsVariations)
        {
            elementsVariations.CodeProduitBase = elementsVariations.CodeProduit;
            elementsVariations.VersionProduitBase = elementsVariations.VersionProduit;
        }
    }
}
