/*
 * Groups the int durations used in one coverage's projection: premium adjustment, projection,
 * illustration, rate and premium-payment ends, month count and entry duration, all settable.
 */
namespace VALVIVIO.IPA.Service.Calcul.Interfaces.VieUniverselle.BusinessEntities
{
    public interface IDureesProjTemp
    {
        int DureeAjustementPrime { get; set; }

        int FinProjectionVU { get; set; }
        int FinProjectionIllustrationVU { get; set; }
        int FinProjectionDesTauxVU { get; set; }
        int FinPmtDesPrimesVU { get; set; }
        int NombreDeMoisVU { get; set; }

        int DureeSaisieCouverture { get; set; }
    }
}
