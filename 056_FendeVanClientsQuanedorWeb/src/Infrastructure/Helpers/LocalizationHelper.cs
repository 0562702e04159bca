/*
 * Reads and chooses cultures for the site. The current thread's UI culture drives the language,
 * the date patterns and the currency text. GetCurrentOrDefaultCulture picks a culture for a
 * request from the "culture" cookie, then the browser's first language, then fr-CA. Only en-CA and
 * fr-CA count as supported; unsupported cookie values and names given to GetCultureFromLanguage
 * fall back to fr-CA.
 */
using System;
using System.Globalization;
using System.Threading;
using System.Web;
using FendeVan.Clients.Quanedor.Web.Properties;
using FendeVan.Clients.Quanedor.Web.Types.UIEnums;
using System.Linq;

namespace FendeVan.Clients.Quanedor.Web.Infrastructure.Helpers
{
    public class LocalizationHelper
    {
        /// <summary>
        /// DEFAULT_CULTURE is a const, so its value is available here even though it is declared
        /// below. Contains compares exactly and case-sensitively, so "fr-ca" is not supported.
        /// </summary>
        internal static string[] SUPPORTED_CULTURES = new String[]
        { 
            "en-CA",
            DEFAULT_CULTURE
        }; 
        
        internal const string DEFAULT_CULTURE = "fr-CA";


        #region Culture/Langue
        public static CultureInfo GetCurrentCulture()
        {
            return Thread.CurrentThread.CurrentUICulture;
        }

        public static string GetTwoLetterLanguageFromCulture()
        {
            return (Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName.ToLower());
        }

        #region Date Format
        public static string GetLitteralDateFormat()
        {
            return Settings.Culture_DateLiteralPattern;
        }

        public static string GetShortDateFormat()
        {
            // A null setting falls back to the current UI culture's pattern; GetLitteralDateFormat
            // has no such fallback.
            return Settings.Culture_ShortDatePattern ?? GetCurrentCulture().DateTimeFormat.ShortDatePattern;
        }

        public static string GetShortTimeFormat()
        {
            return Settings.Culture_shortTimePattern ?? GetCurrentCulture().DateTimeFormat.ShortTimePattern;
        }

        public static string GetLitteralDateTimeFormat()
        { 
            return GetLitteralDateFormat() + " " + GetShortTimeFormat();
        }

        public static string GetDateTimeFormat()
        { 
            return GetShortDateFormat() + " " + GetShortTimeFormat(); 
        }

        #endregion

        public static Langue GetLanguageFromCulture()
        {
            // Any language other than English, including an unknown one, maps to Francais.
            switch (Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName.ToLower())
            {
                case "en":
                    return Langue.Anglais;
                case "fr":
                    return Langue.Francais;
                default:
                    return Langue.Francais;
            }
        }

        public static CultureInfo GetCultureFromLanguage(String language)
        {
            CultureInfo culture = CultureInfo.GetCultureInfo(language);
            // Names outside SUPPORTED_CULTURES give the default culture, so "en-US" returns fr-CA
            // rather than English.
            if (culture == null || !CultureIsSupported(language))
                return GetDefaultCulture();
            return culture;
        }

        public static bool CultureIsSupported(String cultureName)
        {
            return SUPPORTED_CULTURES.Contains(cultureName);
        }

        public static bool CultureIsSupported(CultureInfo culture)
        {
            return CultureIsSupported(culture.Name);
        }

        public static CultureInfo GetDefaultCulture()
        {
            return CultureInfo.GetCultureInfo(DEFAULT_CULTURE);
        }

        public static CultureInfo GetCurrentOrDefaultCulture()
        {
            string lang = string.Empty;
            CultureInfo ci;
            HttpCookie idiomeUtilisateurCookie = null;
            var context = HttpContext.Current;

            // The cookie is read only while a request with a handler is in progress; otherwise the
            // browser languages decide.
            if (context != null && context.Handler != null && context.Request != null)
            {
                idiomeUtilisateurCookie = HttpContext.Current.Request.Cookies["culture"];
            }
            if (idiomeUtilisateurCookie == null)
            {
                if (HttpContext.Current.Request.UserLanguages != null && HttpContext.Current.Request.UserLanguages.Length > 0)
                {
                    // The first browser language keeps its two-letter prefix and gets a Canadian
                    // region: a first language of "en-US" gives "en-CA".
                    lang = HttpContext.Current.Request.UserLanguages[0].Substring(0, 2) + "-CA";
                    ci = new CultureInfo(lang);
                }
                else
                {
                    ci = CultureInfo.CreateSpecificCulture(DEFAULT_CULTURE);
                }
            }
            else if (CultureIsSupported(idiomeUtilisateurCookie.Value))
            {
                ci = CultureInfo.CreateSpecificCulture(idiomeUtilisateurCookie.Value);
            }
            else
            {
                // An unsupported cookie value gives fr-CA; the browser languages are not consulted
                // in that case.
                ci = GetDefaultCulture();
            }

            return ci;
        }

        #endregion


        public static string GetNullCurrencyFormated()
        {
            var valeurNulle = 0d;
            IFormatProvider ci = GetCurrentCulture();

            // Formats zero as whole currency in the current culture, then swaps each "0" for " -
            // ": en-CA "$0" becomes "$ - ".
            return (valeurNulle.ToString("C0", ci).Replace("0", " - "));
        }
    }
}
