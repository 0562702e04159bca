/*
 * Fetches a rate table from the data access layer chosen by platform, family, product code and
 * version. It then turns each row into a list of decimals, giving a matrix with one inner list per
 * table row, in row order.
 */
using VALVIVIO.IPA.Service.Calcul.Infrastructure;
using static VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessEntities.Produits;
using VALVIVIO.IPA.Service.Calcul.Interfaces.VieUniverselle.AccessLayer.DataAccess;
using VALVIVIO.IPA.Service.Calcul.Interfaces.VieUniverselle.BusinessComponent;
using System;
using System.Collections.Generic;

namespace VALVIVIO.IPA.Service.Calcul.VieUniverselle.BusinessComponent.Taux
{
    public class MatriceTauxQXAssure : IMatriceTauxQXAssure
    {
        private readonly CalculFactory _factory;

        public MatriceTauxQXAssure()
        {
            _factory = new CalculFactory();
        }

        public List<List<decimal>> ObtenirValeurTaux(int plateformeProduit,FamilleProtection famille, string codeProduit, string codeVersionProduit,
                                                             int age, int sexe, int statutFumeur)
        {
            List<List<decimal>> MatriceTauxQXAssure = new List<List<decimal>>();
            // Age, sex and smoker status are passed straight through to ObtenirValeurTauxDurees on
            // the resolved IMatriceQXBdCalcul.
            var vecteurTauxQxDatatable = _factory.Resolve<IMatriceQXBdCalcul>(plateformeProduit,famille, codeProduit, codeVersionProduit).ObtenirValeurTauxDurees(age, sexe, statutFumeur);

            // A null table, or one with no rows, yields an empty matrix rather than null.
            if (vecteurTauxQxDatatable != null && vecteurTauxQxDatatable.Rows.Count >= 1)
            {
                foreach (System.Data.DataRow ligneDataRow in vecteurTauxQxDatatable.Rows)
                {
                    var vecteurQXAssure = new List<decimal>();
                    MatriceTauxQXAssure.Add(vecteurQXAssure);

                    // The foreach casts each cell to decimal, so a cell holding DBNull or any
                    // boxed type other than decimal throws InvalidCastException.
                    foreach (decimal item in ligneDataRow.ItemArray)
                    {
                        vecteurQXAssure.Add(Convert.ToDecimal(item));
                    }
                }
            }

            return MatriceTauxQXAssure;
        }
    }
}
