/*
 * Holds the special-quote settings: a flag marking the quote as special, a premium adjustment
 * percentage and duration, and a commission adjustment percentage.
 */
namespace VALVIVIO.IPA.Service.Core.Models.Models.ACORD2.Extensions
{
    /// <summary>
    /// Paramètres : PROTECTION - POLICY
    /// </summary>
    public class IPACotationSpeciale
    {
        public bool IPAEstCotationSpeciale { get; set; }
        public decimal IPAPourcentageAjustementPrime { get; set; }
        public int IPADureeAjustementPrime { get; set; }
        public decimal IPAPourcentageAjustementCommission { get; set; }
    }
}
