/*
 * Reads one row of cost rates for an insured. It builds a query with the fixed detail type "CAT1",
 * no rate type and a premium payment end of 120, and lets the inherited adjustment step alter it.
 * It then resolves a database rate calculator and copies the single returned row into a list of
 * decimals.
 */
using VALVIVIO.IPA.Service.Calcul.Infrastructure;
using VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.AccessLayer.DataAccess;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessComponent.Taux;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessEntities;
using System.Collections.Generic;

namespace VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessComponent.Taux
{
    public class TauxCoutT1 : VarieParEVs, ITauxCoutT1
    {
        private CalculFactory _factory;

        public TauxCoutT1()
        {
            _factory = new CalculFactory();
        }

        public List<decimal> ObtenirTaux(int plateformeProduit, IDonneesCouverture donneesCouvCourante, IAssure assure)
        {
            var tableauTaux = new List<decimal>();

            var elementsVariations = new ElementsVariationsBd()
            {
                CodeProduit = donneesCouvCourante.CodeProduit,
                VersionProduit = donneesCouvCourante.CodeVersionProduit,
                CodeTypeDetailVariationProduit = "CAT1",
                TypeDeTaux = null,            //NSRTCliMdm.CodTypTaux
                Age = assure.Age,
                Sexe = assure.Sexe,
                StatutFumeur = assure.StatutFumeur,
                DateEffectiveCouverture = donneesCouvCourante.DateEffectiveCouverture,
                DateTarificationCouverture = donneesCouvCourante.DateTarificationCouverture,
                FinPmtDesPrimes = 120 // DureeVariationDeductionCie
            };

            ActualiseElementsVariationsRequete(plateformeProduit, donneesCouvCourante, elementsVariations);
            // The calculator is chosen from the query's product, version and detail type after
            // adjustment, so a change made by ActualiseElementsVariationsRequete also changes
            // which calculator is resolved.
            var tableauValeur = _factory.Resolve<ITauxBdCalcul>(plateformeProduit, donneesCouvCourante.FamilleProtection, elementsVariations.CodeProduit, elementsVariations.VersionProduit, elementsVariations.CodeTypeDetailVariationProduit).ObtenirTauxDurees(elementsVariations);

            // A null table, zero rows or more than one row all give an empty list. Each column of
            // the single row is cast to decimal, so a non-decimal cell throws.
            if (tableauValeur != null && tableauValeur.Rows.Count == 1)
            {
                foreach (decimal element in tableauValeur.Rows[0].ItemArray)
                {
                    tableauTaux.Add(element);
                }
            }

            return tableauTaux;
        }
    }
}
