/*
 * Fetches the QX rate row for an insured, keyed by age, sex and smoker status, from an accessor
 * chosen by platform, family, product and version. Each column of a single-row result becomes one
 * decimal in the returned list, and any other result gives an empty list.
 */
using VALVIVIO.IPA.Service.Calcul.Infrastructure;
using VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.AccessLayer.DataAccess;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessComponent.Taux;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessEntities;
using System;
using System.Collections.Generic;
using System.Data;

namespace VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessComponent.Taux
{
    public class TauxQXAssure : ITauxQXAssure
    {
        private readonly CalculFactory _factory;

        public TauxQXAssure()
        {
            _factory = new CalculFactory();
        }

        public List<decimal> ObtenirValeurTaux(int plateformeProduit, IDonneesCouverture donneesCouvCourante, IAssure assure)
        {
            List<decimal> retour = new List<decimal>();

            // Only the three insured attributes are set; the product and version go straight to
            // Resolve instead.
            ElementsVariationsBd elementsVariations = new ElementsVariationsBd
            {
                Age = assure.Age,
                Sexe = assure.Sexe,
                StatutFumeur = assure.StatutFumeur
            };

            // .Value throws InvalidOperationException if age, sex or smoker status is null, so all
            // three must be set on the insured.
            DataTable tauxTable = _factory.Resolve<ITauxQXBdCalcul>(plateformeProduit, donneesCouvCourante.FamilleProtection, donneesCouvCourante.CodeProduit, donneesCouvCourante.CodeVersionProduit)
                                          .ObtenirValeurTauxDurees(elementsVariations.Age.Value, elementsVariations.Sexe.Value, elementsVariations.StatutFumeur.Value);

            if (tauxTable != null && tauxTable.Rows.Count == 1)
            {
                // The loop variable is typed decimal, so each column is cast to decimal; a
                // non-decimal column throws there.
                foreach (decimal row in tauxTable.Rows[0].ItemArray)
                {
                    retour.Add(row);
                }
            }

            return retour;
        }
    }
}
