/*
 * Contract for producing a password string of the requested length.
 */
namespace VALVIVIO.IPA.Service.Rapport
{
    public interface IGenerateurMotDePasse
    {
        string Generer(int longueur);
    }
}
