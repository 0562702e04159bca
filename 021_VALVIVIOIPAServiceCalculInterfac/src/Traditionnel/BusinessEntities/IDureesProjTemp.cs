/*
 * Gathers six int duration limits into one read-write object: five named as in IDonneesCouverture,
 * and FinProjectionIllustration as in IDonneesCouvertures.
 */
namespace VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.BusinessEntities
{
    public interface IDureesProjTemp
    {
        int FinProjection { get; set; }

        int FinProjectionIllustration { get; set; }

        int FinProjectionDesTaux { get; set; }

        int FinPmtDesPrimes { get; set; }

        int FinPmtDesPrimesCie { get; set; }

        int DureeAjustementPrime { get; set; }
    }
}
