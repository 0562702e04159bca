/*
 * Reads the current thread's UI culture, either whole or as its lowercased two-letter ISO language
 * code, so fr-CA gives "fr".
 */
#region Using Directives

using System.Globalization;
using System.Threading;

#endregion


namespace FendeVan.Clients.Quanedor.Core.Infrastructure.Helpers
{
    public class LocalizationHelper
    {
        public static CultureInfo GetCurrentCulture()
        {
            return Thread.CurrentThread.CurrentUICulture;
        }

        public static string GetTwoLetterLanguageFromCulture()
        {
            return Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName.ToLower();
        }
    }
}
