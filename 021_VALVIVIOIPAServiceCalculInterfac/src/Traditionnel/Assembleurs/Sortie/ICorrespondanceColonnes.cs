/*
 * TryGet-style lookup: returns whether clef was found, with valeur as an out parameter.
 */
namespace VALVIVIO.IPA.Service.Calcul.Interfaces.Traditionnel.Assembleurs.Sortie
{
   public interface ICorrespondanceColonnes
    {
        bool Obtenir(string clef, out string valeur);
    }
}
