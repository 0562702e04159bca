using VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessEntities;

namespace VALVIVIO.IPA.Service.Calcul.Traditionnel.BusinessEntities
{
    /// <summary>
    /// Cette class contient les durée de projection temporaires (selon le calcul)
    /// </summary>
    public class DureesProjTemp : IDureesProjTemp
    {
        /// <summary>
        /// Working copies of the per-coverage durations, so a calculation can adjust them without
        /// altering the coverage's own values.
        /// </summary>
        public int FinProjection { get; set; }
        public int FinProjectionIllustration { get; set; }
        public int FinProjectionDesTaux { get; set; }
        public int FinPmtDesPrimes { get; set; }
        public int FinPmtDesPrimesCie { get; set; }
        public int DureeAjustementPrime { get; set; }
    }
}
