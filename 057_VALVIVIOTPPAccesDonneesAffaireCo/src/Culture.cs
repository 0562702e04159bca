/*
 * Maps a language code to a Canadian culture and sets it as the current thread's CurrentCulture
 * and CurrentUICulture. The TPP codes "9" and "12" and the names "en-CA" and "fr-CA" are accepted.
 * Any other value switches the thread to French, logs message TPP000004 and returns false.
 */
using VALVIVIO.TPP.Exceptions.Commun;
using VALVIVIO.TPP.AccesDonneesAffaire.Commun;
using System.Globalization;
using System.Threading;

namespace VALVIVIO.TPP.AccesDonneesAffaire.Commun
{
    public class Culture
    {
        public static readonly string CodeLangueTPPAnglais = "9";
        public static readonly string CodeLangueTPPFrancais = "12";

        public static bool ModificationCultureInfo(string codeLangue)
        {
            string culture = string.Empty;

            if (codeLangue == CodeLangueTPPAnglais)
            {
                culture = Constantes.CultureAnglais;
            }
            else if (codeLangue == CodeLangueTPPFrancais)
            {
                culture = Constantes.CultureFrancais;
            }
            else
            {
                // On garde cette façon de faire car certain appel passe des culture en paramètre (ex: EN-CA ou FR-CA)
                if (codeLangue == Constantes.CultureAnglais)
                {
                    culture = codeLangue;
                }
                else if (codeLangue == Constantes.CultureFrancais)
                {
                    culture = codeLangue;
                }
                else
                {
                    // Comparisons are ordinal and case-sensitive, so anything other than the four
                    // exact strings, null included, ends up here.
                    culture = Constantes.CultureFrancais;

                    // The thread is reset when either the culture or the UI culture differs, so
                    // both end up on the same culture.
                    if (culture != Thread.CurrentThread.CurrentCulture.Name || culture != Thread.CurrentThread.CurrentUICulture.Name)
                    {
                        CultureInfo cultureInfo = new CultureInfo(culture);
                        Thread.CurrentThread.CurrentCulture = cultureInfo;
                        Thread.CurrentThread.CurrentUICulture = cultureInfo;
                    }

                    // On globberait le code langue par defaut car problème survenu!
                    Utilitaires.JournaliserException(new TPPException(Message.ObtenirMessageErreurFonctionnel("TPP000004")));
                    // The thread has already been switched to French before false is returned.
                    return false;
                }
            }

            // Example: "9" maps to en-CA; if both thread cultures are already en-CA nothing is
            // replaced, and true is returned.
            if (culture != Thread.CurrentThread.CurrentCulture.Name || culture != Thread.CurrentThread.CurrentUICulture.Name)
            {
                CultureInfo cultureInfo = new CultureInfo(culture);
                Thread.CurrentThread.CurrentCulture = cultureInfo;
                Thread.CurrentThread.CurrentUICulture = cultureInfo;
            }
            return true;
        }
    }
}
