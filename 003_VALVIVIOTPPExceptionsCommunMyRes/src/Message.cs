using System.Globalization;
using VALVIVIO.TPP.Exceptions.Commun.My.Resources;

namespace VALVIVIO.TPP.Exceptions.Commun
{
    /// <summary>
    /// Donne les messages d'erreur de TPP à partir de leur numéro.
    /// </summary>
    public class Message
    {
        /// <summary>
        /// Message d'erreur fonctionnel d'un numéro de message, par exemple "TPP000004".
        /// </summary>
        public static string ObtenirMessageErreurFonctionnel(string noMessage)
        {
            return TPPErreurFonctionnel.ResourceManager.GetString(noMessage, TPPErreurFonctionnel.Culture);
        }

        /// <summary>
        /// Message d'un numéro d'erreur, avec ses paramètres. Un numéro sans message donne un
        /// message général qui nomme le numéro et les paramètres.
        /// </summary>
        public static string ObtenirMessageErreur(int noErreur, params string[] parametres)
        {
            string message = ObtenirMessageErreurFonctionnel("TPP" + noErreur.ToString(CultureInfo.InvariantCulture));
            if (message != null)
            {
                return string.Format(message, parametres ?? new object[0]);
            }
            message = "Erreur TPP" + noErreur.ToString(CultureInfo.InvariantCulture);
            if (parametres != null && parametres.Length > 0)
            {
                message += " : " + string.Join(", ", parametres);
            }
            return message;
        }
    }
}
