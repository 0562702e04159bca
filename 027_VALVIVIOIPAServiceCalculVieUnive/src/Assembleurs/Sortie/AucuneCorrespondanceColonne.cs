using VALVIVIO.IPA.Service.Calcul.Interfaces.VieUniverselle.Assembleurs.Sortie;

namespace VALVIVIO.IPA.Service.Calcul.VieUniverselle.Assembleurs.Sortie
{
    /// <summary>
    /// Aucun clé n’est traduite. Retourne toujours l’argument.
    /// </summary>
    public class AucuneCorrespondanceColonne : ICorrespondanceColonnes
    {
        /// <summary>
        /// Correspond à la clé de dictionnaire ou l’interface devait acceder pour obtenir la valeur correspondant à la clé demandée.
        /// </summary>
        /// <param name="clef">Valeur interne</param>
        /// <param name="valeur">Valeur à sortir par une interface</param>
        /// <returns>Est-ce que la correspondance a été trouvée?</returns>
        public bool Obtenir(string clef, out string valeur)
        {
            // The identity mapping always succeeds, so every internal key passes out unchanged.
            valeur = clef;
            return true;
        }
    }
}
