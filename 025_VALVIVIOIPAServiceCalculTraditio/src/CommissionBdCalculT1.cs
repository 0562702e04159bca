/*
 * Reads commission rates of type T1 through the shared rate query in TauxBdCalculBase.
 * ObtenirTauxDurees in the base calls back into the two overrides here: one chooses the duration
 * columns, and the other appends an exact age filter after the base conditions.
 */
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.AccessLayer.DataAccess;
using VALVIVIO.IPA.Service.Calcul.AccessLayer.DataAccess;
using System.Collections.Generic;
using System.Data.SqlClient;
using VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessEntities;
using System.Text;

namespace VALVIVIO.IPA.Service.Calcul.Traditionnel.AccessLayer.DataAccess
{
    /// <summary>
    ///  Calcul des commissions pour le type T1
    /// </summary>
    public class CommissionBdCalculT1
        : TauxBdCalculBase, ICommissionBdCalcul
    {
        public CommissionBdCalculT1(ICalculDataReader dataReader)
            : base(dataReader)
        {
        }

        /// <summary>
        /// Lists columns from TA_DUREE_0 upward and stops before FinPmtDesPrimes when it has a
        /// value. For example, FinPmtDesPrimes 3 gives "TA_DUREE_0, TA_DUREE_1, TA_DUREE_2", and no
        /// value gives all 101 columns up to TA_DUREE_100.
        /// </summary>
        protected override string ObtenirColonnes(ElementsVariationsBd elementsVariations)
        {
            List<string> listeColonnes = new List<string>();

            for (int index = 0; index <= 100; index++)
            {
                if (elementsVariations.FinPmtDesPrimes.HasValue && index >= elementsVariations.FinPmtDesPrimes.Value)
                {
                    continue;
                }

                listeColonnes.Add($"TA_DUREE_{index}");
            }

            return string.Join(", ", listeColonnes);
        }

        protected override string ObtenirConditionsOptionnellesElementsVariations(List<SqlParameter> parametres, ElementsVariationsBd elementsVariations)
        {
            StringBuilder conditionsOptionnelles = new StringBuilder();
            conditionsOptionnelles.Append(base.ObtenirConditionsOptionnellesElementsVariations(parametres, elementsVariations));

            SqlParameter parametre = new SqlParameter();
            parametre.ParameterName = "@va_age";
            parametre.Value = elementsVariations.Age;
            parametres.Add(parametre);
            conditionsOptionnelles.Append(" IPAT1006_TA_PRODT.VA_AGE = @va_age AND ");

            return conditionsOptionnelles.ToString();
        }
    }
}
