/*
 * Holds the maximum rent arithmetic used by the rent workflow.
 */
using System;

namespace VALVIVIO.IPA.Service.Calcul.Support.BusinessComponents
{
    public class MontantRenteMaximum : IMontantRenteMaximum
    {
        /// <summary>
        /// The increase is a percentage of income, truncated to an integer and capped. For example,
        /// income 50000 at rate 10 gives 5000, and a cap of 3000 makes the result 53000.
        /// </summary>
        public int MajorerMontantRevenu(int montantRevenu, int tauxMajoration, int montantMaxMajoration)
        {
            var montantRevenuMajore =
                Math.Min((int)(montantRevenu* ((decimal) tauxMajoration/100.0m)), montantMaxMajoration);

            return montantRevenu + montantRevenuMajore;
        }
        /// <summary>
        /// Interpolates linearly and rounds down to a whole number of rounding steps. For example,
        /// amounts 1000 to 2000 over incomes 10000 to 20000, with income 15000 and multiple 100,
        /// give 0.5 × 10 = 5 steps, so the result is 1500.
        /// </summary>
        public int CalculerMontant(int montantInferieur, int montantSuperieur, int montantRevenu, int trancheRevenuInferieur, int trancheRevenuSuperieur, int multipleArrondi)
        {
            var ajustementMontant = (double)(montantRevenu - trancheRevenuInferieur) / (double)(trancheRevenuSuperieur - trancheRevenuInferieur);
            var ajustementMontantRenteMax = (double) (montantSuperieur - montantInferieur ) / (double) multipleArrondi;

            return montantInferieur + ((int)(ajustementMontant *ajustementMontantRenteMax) * multipleArrondi);
        }
    }
}
