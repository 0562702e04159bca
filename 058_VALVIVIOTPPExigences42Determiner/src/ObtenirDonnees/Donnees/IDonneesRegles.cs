/*
 * Exposes the rule tables of a data source through one IContextDonneesRegles.
 */
namespace VALVIVIO.TPP.Exigences._42.DeterminerRegles.ObtenirDonnees.Donnees
{
    public interface IDonneesRegles
    {
        IContextDonneesRegles Context { get; }
    }
}
