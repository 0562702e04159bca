/*
 * Turns the {icone-erreur} and {icone-avertissement} placeholders in a message into HTML img tags
 * for the error and warning icons, so the text can be rendered as markup.
 */
namespace FendeVan.Clients.Quanedor.Web.Helper
{
    using System;

    public static class MessageSommaireInfoPrimeHelper
    {
        static string CheminIconeErreur = "<img src='/public/lib/interne/fwd-bootstrap/3.3/img/e35-icone-erreur.png' />";
        static string CheminIconeAvertissement = "<img src='/public/lib/interne/fwd-bootstrap/3.3/img/a00-icone-avertissement.png' />";
        static string BaliseIconeErreur = "{icone-erreur}";
        static string BaliseIconeAvertissement = "{icone-avertissement}";
        
        public static string ObtenirMessageInformationPrimeFormate(string message)
        {
            // Every occurrence is replaced; for example "{icone-erreur} Prime" becomes the error
            // img tag followed by " Prime".
            return message.Replace(BaliseIconeErreur, CheminIconeErreur)
                .Replace(BaliseIconeAvertissement, CheminIconeAvertissement);
        }
    }
}
