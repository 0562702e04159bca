/*
 * Declares a check that reports whether the connected mode is on.
 */
namespace VALVIVIO.TPP.Exigences._42.DeterminerRegles.ObtenirDonnees
{
    public interface IModeConnexion
    {
        bool EstConnecte();
    }
}
