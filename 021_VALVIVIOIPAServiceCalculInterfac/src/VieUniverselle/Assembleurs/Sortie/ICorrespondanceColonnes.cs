/*
 * Lookup contract: Obtenir returns whether clef is found and passes its value through valeur.
 */
namespace VALVIVIO.IPA.Service.Calcul.Interfaces.VieUniverselle.Assembleurs.Sortie
{
    public interface ICorrespondanceColonnes
    {
        bool Obtenir(string clef, out string valeur);
    }
}
