/*
 * Base for the rate classes: it supplies a shared CalculFactory and a helper that flattens a
 * one-row rate table into a list of decimals.
 */
using System.Collections.Generic;
using VALVIVIO.IPA.Service.Calcul.Infrastructure;
using System.Data;

namespace VALVIVIO.IPA.Service.Calcul.VieUniverselle.BusinessComponent.Taux
{
    public abstract class TauxBase
    {
        protected readonly CalculFactory _factoryTaux = new CalculFactory();

        protected TauxBase()
        {
        }

        protected virtual List<decimal> ConvertirTaux(DataTable tauxDatatable)
        {
            //Construction du vecteur de taux
            var vecteurTauxAssure = new List<decimal>();
            // Only a table with exactly one row is converted; null, empty or multi-row tables give
            // an empty list, and each cell must hold a boxed decimal.
            if (tauxDatatable != null && tauxDatatable.Rows.Count == 1)
            {
                foreach (decimal tauxAssure in tauxDatatable.Rows[0].ItemArray)
                {
                    vecteurTauxAssure.Add(tauxAssure);
                }
            }

            return vecteurTauxAssure;
        }
    }
}
