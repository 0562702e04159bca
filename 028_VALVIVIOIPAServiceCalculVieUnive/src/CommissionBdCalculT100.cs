/*
 * Reads commission rates by duration for one product variation through TauxBdCalculBase, using
 * only the base's query conditions. It supplies the duration columns and a non-monthly result
 * flag. ObtenirTauxDurees unpacks the variation into the base overload, which calls these
 * overrides back.
 */
namespace VALVIVIO.IPA.Service.Calcul.VieUniverselle.AccessLayer.DataAccess
{
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SqlClient;
    using Interfaces.BusinessEntities;
    using Interfaces.VieUniverselle.AccessLayer.DataAccess;
    using Service.Calcul.AccessLayer.DataAccess;

    public class CommissionBdCalculT100 : TauxBdCalculBase, ICommissionBdCalcul
    {
        public CommissionBdCalculT100(ICalculDataReader dataReader)
            : base(dataReader)
        {
        }

        public DataTable ObtenirTauxDurees(ElementsVariationsBd elementsVariations)
        {
            return this.ObtenirTauxDurees(elementsVariations.CodeTypeDetailVariationProduit, elementsVariations.TypeDeTaux, elementsVariations.MontantCouverture, elementsVariations.FinPmtDesPrimes, elementsVariations);
        }

        protected override string ObtenirColonnes(int? finPmtDesPrimes, ElementsVariationsBd elementsVariations)
        {
            List<string> listeColonnes = new List<string>();

            // Durations below the variation's FinPmtDesPrimes are kept, and the argument of the
            // same name is not read. With a limit of 10 the list is TA_DUREE_0 to TA_DUREE_9.
            // Without a limit it runs to TA_DUREE_100.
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

        protected override bool TypeRetourCalculEstMensuel()
        {
            return false;
        }
    }
}
