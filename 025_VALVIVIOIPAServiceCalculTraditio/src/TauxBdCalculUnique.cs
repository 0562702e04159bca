/*
 * Reads the first duration rate through TauxBdCalculBase and repeats it once per premium position,
 * using the base WHERE clause unchanged.
 */
using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.AccessLayer.DataAccess;
using VALVIVIO.IPA.Service.Calcul.AccessLayer.DataAccess;
using System.Collections.Generic;
using VALVIVIO.IPA.Service.Calcul.Interfaces.BusinessEntities;

namespace VALVIVIO.IPA.Service.Calcul.Traditionnel.AccessLayer.DataAccess
{
    /// <summary>
    /// Obtient les données de la première durée pour la table IPAT1006_TA_PRODT
    /// </summary>
    public class TauxBdCalculUnique
        : TauxBdCalculBase
    {
        public TauxBdCalculUnique(ICalculDataReader dataReader)
            : base(dataReader)
        {
        }

        protected override string ObtenirColonnes(ElementsVariationsBd elementsVariations)
        {
            List<string> listeColonnes = new List<string>();

            // TA_DUREE_0 is added once per position below FinPmtDesPrimes. A value of 4 gives four
            // copies, no value gives 101, and 0 gives an empty list.
            string colonneZero = $"TA_DUREE_{_positionTauxUnique}";

            for (int index = 0; index <= 100; index++)
            {
                if (elementsVariations.FinPmtDesPrimes.HasValue && index >= elementsVariations.FinPmtDesPrimes.Value)
                {
                    continue;
                }

                listeColonnes.Add(colonneZero);
            }

            return string.Join(", ", listeColonnes);
        }
    }
}
