/*
 * Converts between the report Language enum and .NET cultures. English maps to "en-CA", and French
 * maps to "fr-CA".
 */
using System.Globalization;
using System.Threading;
using FendeVan.Core.Models.Constants;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;

namespace FendeVan.Core.Infrastructure.Helpers
{
    [Bind]
    public class ReportLanguageHelper : IReportLanguageHelper
    {
        /// <summary>
        /// The name of the culture GetCultureFromLanguage gives, for example "fr-CA".
        /// </summary>
        public string GetCultureStringFromLanguage(Language language)
        {
            return GetCultureFromLanguage(language).Name;
        }

        public static Language GetLanguageFromCulture()
        {
            // The current UI culture's two-letter code is used, so "fr-CA" and "fr-FR" both give
            // "fr".
            var language = Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName.ToLower();

            switch (language)
            {
                case "en":
                    return Language.English;
                case "fr":
                    return Language.French;
                // Any language other than English or French, for example "es", falls back to
                // English.
                default:
                    return Language.English;
            }
        }

        /// <summary>
        /// Builds a new CultureInfo on each call. A null or unrecognized language gets "en-CA", the
        /// same as English.
        /// </summary>
        public static CultureInfo GetCultureFromLanguage(Language? language)
        {
            if (language == null)
            {
                return new CultureInfo("en-CA");
            }

            switch (language)
            {
                case Language.English:
                    return new CultureInfo("en-CA");
                case Language.French:
                    return new CultureInfo("fr-CA");
                default:
                    return new CultureInfo("en-CA");
            }
        }
    }
}
