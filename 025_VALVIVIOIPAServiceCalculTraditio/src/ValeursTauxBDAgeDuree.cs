/*
 * Narrows the base rate query to values that vary by age and duration. It selects duration columns
 * that stop at the end of premium payment and adds an age filter on the product variation detail.
 */
using VALVIVIO.IPA.Service.Calcul.AccessLayer.DataAccess;
using VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessEntities;
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.AccessLayer.DataAccess;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SqlClient;
using System.Linq;
using System.Text;

namespace VALVIVIO.IPA.Service.Calcul.Traditionnel.AccessLayer.DataAccess
{
    public class ValeursTauxBDAgeDuree : ValeursTauxBd
    {
        public ValeursTauxBDAgeDuree(ICalculDataReader dataReader)
            : base(dataReader)
        {
        }

        protected override string ObtenirColonnes(ElementsVariationsBd elementsVariations)
        {
            List<string> colonnes = new List<string>();

            for (int i = 0; i <= 100; i++)
            {
                // When FinPmtDesPrimes is set, durations at or beyond it are skipped: with
                // FinPmtDesPrimes = 20 the list is TA_DUREE_0 to TA_DUREE_19, and without it all
                // 101 columns from 0 to 100 are read.
                if (elementsVariations.FinPmtDesPrimes.HasValue)
                {
                    if (i >= elementsVariations.FinPmtDesPrimes.Value)
                        continue;
                }

                colonnes.Add(string.Format("TA_DUREE_{0}", i));
            }

            return string.Join(", ", colonnes);
        }

        protected override string ObtenirConditionsOptionnellesElementsVariations(List<SqlParameter> parametres, ElementsVariationsBd elementsVariations)
        {
            var conditions = new StringBuilder();

            conditions.Append(base.ObtenirConditionsOptionnellesElementsVariations(parametres, elementsVariations));

            if (elementsVariations.Age.HasValue)
            {
                parametres.Add(new SqlParameter("@va_age", elementsVariations.Age.Value));
                // Like the base conditions, this one ends in AND because the base class appends
                // the product conditions right after it.
                conditions.Append(@" IPAT1009_DETL_VA_PRODT.VA_AGE = @va_age AND ");
            }

            return conditions.ToString();
        }
    }
}
