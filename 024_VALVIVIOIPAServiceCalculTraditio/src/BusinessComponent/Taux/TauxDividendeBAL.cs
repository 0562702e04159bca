/*
 * Reads dividend rate values for a caller-chosen detail type and the insured's age only, leaving
 * out sex and smoker status. It uses a data-access object from CalculFactory and returns the
 * single result row as decimals.
 */
using VALVIVIO.IPA.Service.Calcul.Infrastructure;
using VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessComponent.Taux;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessComponent.Taux;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using AL = VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.AccessLayer.DataAccess;
using DTO = VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessEntities;
using ENV = VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessEntities;

namespace VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessComponent.Taux
{
    public class TauxDividendeBAL : ITauxDividendeBAL
    {
        private readonly CalculFactory _factory;

        public TauxDividendeBAL()
        {
            _factory = new CalculFactory();
        }

        public List<decimal> ObtenirValeursTaux(int plateformeProduit, DTO.IDonneesCouvertures donneesCouvs, DTO.IDonneesCouverture donneesCouvCourante, DTO.IAssure assure, string codeTypeDetailVariationProduit)
        {
            List<decimal> ret = new List<decimal>();

            // The pricing date is taken from the first coverage of donneesCouvs; an empty
            // ListeCouvertures makes First() throw InvalidOperationException.
            ENV.ElementsVariationsBd elementsVariations = new ENV.ElementsVariationsBd
            {
                CodeProduit = donneesCouvCourante.CodeProduit,
                VersionProduit = donneesCouvCourante.CodeVersionProduit,
                CodeTypeDetailVariationProduit = codeTypeDetailVariationProduit,
                Age = assure.Age,
                DateTarificationCouverture = donneesCouvs.ListeCouvertures.First().DonneesCouvCourante.DateTarificationCouverture
            };

            // Sex and smoker status stay at the query object's defaults for this lookup.
            DataTable taux = _factory.Resolve<AL.IValeursTauxBd>(plateformeProduit, donneesCouvCourante.FamilleProtection, elementsVariations.CodeProduit, elementsVariations.VersionProduit, elementsVariations.CodeTypeDetailVariationProduit).ObtenirValeursTaux(elementsVariations);

            // Any result other than exactly one row, a null table included, yields an empty list.
            // Each cell is unboxed as decimal.
            if (taux != null && taux.Rows.Count == 1)
            {
                foreach (decimal valeur in taux.Rows[0].ItemArray)
                {
                    ret.Add(valeur);
                }
            }

            return ret;
        }
    }
}
