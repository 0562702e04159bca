/*
 * Takes the first row of a rate matrix and spreads it over months: each annual value sits at the
 * first month of its year, and the other eleven months get zero.
 */
using VALVIVIO.IPA.Service.Calcul.Interfaces.VieUniverselle.BusinessComponent;
using System.Collections.Generic;
using System.Linq;

namespace VALVIVIO.IPA.Service.Calcul.VieUniverselle.BusinessComponent.Taux
{
    public class TauxQXAssure : ITauxQXAssure
    {
        public List<decimal> ObtenirValeurTaux(List<List<decimal>> matriceQXAssure, int finProjectionDesTauxFiscalite)
        {
            // First throws InvalidOperationException on an empty matrix; any rows after the first
            // are ignored.
            return ConvertireVecteurSurBaseMensuelle(matriceQXAssure.First(), finProjectionDesTauxFiscalite);
        }

        private List<decimal> ConvertireVecteurSurBaseMensuelle(List<decimal> vecteurQXAssure, int finProjectionDesTauxFiscalite)
        {
            //Conversion de la base annuelle à la base mensuelle

            List<decimal> vecteurTauxQxConvertiBaseMensuelleVU = new List<decimal>();
            for (int i = 0; i < finProjectionDesTauxFiscalite; i++)
            {
                decimal Dernier_Qx_Annuel = vecteurQXAssure[i];
                vecteurTauxQxConvertiBaseMensuelleVU.Add(Dernier_Qx_Annuel);

                // Example: i = 2 gives m = 25 and n = 36, so j adds 11 zeros after the value at
                // index 24, making 12 entries per year; the row needs at least
                // finProjectionDesTauxFiscalite values.
                int m = i * 12 + 1;
                var n = i * 12 + 12;

                for (int j = m; j < n; j++)
                {
                    vecteurTauxQxConvertiBaseMensuelleVU.Add(decimal.Zero);
                }
            }

            return vecteurTauxQxConvertiBaseMensuelleVU;
        }
    }
}
