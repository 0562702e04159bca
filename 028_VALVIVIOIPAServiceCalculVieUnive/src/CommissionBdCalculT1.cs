/*
 * Reads commission rates by duration for one product variation, adding an age test to the query
 * conditions shared through TauxBdCalculBase. Callers use ObtenirTauxDurees, which hands the
 * variation's fields to the base overload. The base then calls back the overrides here for the
 * extra condition, the column list and the monthly flag.
 */
namespace VALVIVIO.IPA.Service.Calcul.VieUniverselle.AccessLayer.DataAccess
{
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SqlClient;
    using System.Text;
    using Interfaces.BusinessEntities;
    using Interfaces.VieUniverselle.AccessLayer.DataAccess;
    using Service.Calcul.AccessLayer.DataAccess;

    public class CommissionBdCalculT1 : TauxBdCalculBase, ICommissionBdCalcul
    {
        public CommissionBdCalculT1(ICalculDataReader dataReader)
            : base(dataReader)
        {
        }

        public DataTable ObtenirTauxDurees(ElementsVariationsBd elementsVariations)
        {
            // The whole variation object is passed along with its parts, so the overrides below
            // can read Age and FinPmtDesPrimes from it.
            return this.ObtenirTauxDurees(elementsVariations.CodeTypeDetailVariationProduit, elementsVariations.TypeDeTaux, elementsVariations.MontantCouverture, elementsVariations.FinPmtDesPrimes, elementsVariations);
        }

        protected override string ObtenirConditionsOptionnellesElementsVariations(List<SqlParameter> parametres, ElementsVariationsBd elementsVariations)
        {
            StringBuilder sb = new StringBuilder();
            // The base conditions come first and the age test is appended after them. Its
            // parameter joins the same list, which keeps the query text and its parameters in
            // step.
            sb.Append(base.ObtenirConditionsOptionnellesElementsVariations(parametres, elementsVariations));
            
            SqlParameter sqlParameter = new SqlParameter();
            sqlParameter.ParameterName = "@va_age";
            sqlParameter.Value = elementsVariations.Age;
            parametres.Add(sqlParameter);
            sb.Append(" IPAT1006_TA_PRODT.VA_AGE = @va_age AND ");

            return sb.ToString();
        }

        protected override string ObtenirColonnes(int? finPmtDesPrimes, ElementsVariationsBd elementsVariations)
        {
            List<string> listeColonnes = new List<string>();

            // Lists one column per duration from 0 to 100. The limit is read from
            // elementsVariations, not from the finPmtDesPrimes argument. Example: FinPmtDesPrimes
            // 20 gives TA_DUREE_0 to TA_DUREE_19, and no value gives all 101 columns.
            for (int i = 0; i <= 100; i++)
            {
                if (elementsVariations.FinPmtDesPrimes.HasValue)
                {
                    if (i >= elementsVariations.FinPmtDesPrimes.Value)
                    {
                        continue;
                    }
                }

                listeColonnes.Add(string.Format("TA_DUREE_{0}", i));
            }

            return string.Join(", ", listeColonnes);
        }

        /// <summary>
        /// Tells the base class that rates from this reader are not monthly.
        /// </summary>
        protected override bool TypeRetourCalculEstMensuel()
        {
            return false;
        }
    }
}
