/*
 * Reads all duration rates for one age through TauxBdCalculBase. Columns run from TA_DUREE_0
 * upward and are cut at FinPmtDesPrimes, and rows are narrowed to that age when one is given.
 */
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.AccessLayer.DataAccess;
using VALVIVIO.IPA.Service.Calcul.AccessLayer.DataAccess;
using System.Collections.Generic;
using VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessEntities;
using System.Data.SqlClient;
using System.Text;

namespace VALVIVIO.IPA.Service.Calcul.Traditionnel.AccessLayer.DataAccess
{
    /// <summary>
    /// Obtient les données de toutes les durees pour un Age pour la table IPAT1006_TA_PRODT
    /// </summary>
    public class TauxBdCalculAgeDuree
        : TauxBdCalculBase
    {
        public TauxBdCalculAgeDuree(ICalculDataReader dataReader)
            : base(dataReader)
        {
        }

        /// <summary>
        /// Lists TA_DUREE_0 up to FinPmtDesPrimes minus one, or all 101 columns when it has no
        /// value.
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

            // The age filter is optional here. With no age, the row choice rests only on the base
            // conditions, and @va_age is neither added to the list nor named in the text.
            if (elementsVariations.Age.HasValue)
            {
                parametres.Add(new SqlParameter("@va_age", elementsVariations.Age.Value));
                conditionsOptionnelles.Append(" IPAT1006_TA_PRODT.VA_AGE = @va_age AND ");
            }

            return conditionsOptionnelles.ToString();
        }
    }
}
