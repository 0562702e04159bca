/*
 * Reads commission rates of type T100 through TauxBdCalculBase and supplies only the column list.
 * The WHERE clause is the base one, so unlike CommissionBdCalculT1 no age filter is applied.
 */
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.AccessLayer.DataAccess;
using VALVIVIO.IPA.Service.Calcul.AccessLayer.DataAccess;
using System.Collections.Generic;
using VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessEntities;

namespace VALVIVIO.IPA.Service.Calcul.Traditionnel.AccessLayer.DataAccess
{
    /// <summary>
    /// Calcul des commissions pour le type t100
    /// </summary>
    public class CommissionBdCalculT100
        : TauxBdCalculBase, ICommissionBdCalcul
    {
        public CommissionBdCalculT100(ICalculDataReader dataReader)
            : base(dataReader)
        {
        }

        /// <summary>
        /// Uses the same column rule as CommissionBdCalculT1: TA_DUREE_0 up to FinPmtDesPrimes
        /// minus one, or all 101 columns when FinPmtDesPrimes has no value. A value of 0 skips
        /// every index and gives an empty list.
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
    }
}
