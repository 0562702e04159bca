namespace VALVIVIO.TPP.AccesDonneesAffaire.Commun
{
    /// <summary>
    /// Numéros d'erreur des accès aux paramètres d'environnement, passés à TPPException.
    /// </summary>
    public class CodeErreur
    {
        /// <summary>
        /// Aucun paramètre d'environnement en vigueur pour ce nom et cette unité de traitement.
        /// </summary>
        public const int ERR16600 = 16600;

        /// <summary>
        /// Paramètre sans valeur dans l'environnement alors qu'une exception est demandée.
        /// </summary>
        public const int PARAMETRE_NON_TROUVE_DANS_LENV = 16601;
    }
}
