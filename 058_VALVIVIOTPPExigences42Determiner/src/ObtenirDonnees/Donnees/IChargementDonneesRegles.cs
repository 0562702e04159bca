/*
 * Declares an operation that builds and returns a ContextDonneesRegles.
 */
namespace VALVIVIO.TPP.Exigences._42.DeterminerRegles.ObtenirDonnees.Donnees
{
    public interface IChargementDonneesRegles
    {
        ContextDonneesRegles ChargerContext();
    }
}
