/*
 * Decides which cultures the application supports and which date, time and number formats it
 * shows. Culture lookups check names against a fixed list whose first entry is the default. The
 * format getters prefer labels from ResourceHelper and fall back to the current thread's UI
 * culture when no label is available. GetDateTimeFormat combines the two short patterns.
 */
using System.Globalization;
using System.Linq;
using System.Threading;

namespace VALVIVIO.IPA.Desktop.Helpers
{
    /// <summary>
    /// The Localization helper class for WPFLocalizeExtension
    /// </summary>
    public static class LocalizationHelper
    {
        /// <summary>
        /// The default culture info for all resources file
        /// </summary>
        internal const string DefaultCulture = "en-CA";

        /// <summary>
        /// All the official language supported by the client
        /// </summary>
        internal static string[] SupportedCultures = new[] { DefaultCulture, "fr-CA", "rw" };

        /// <summary>
        /// Get the culture info from the string of the language
        /// </summary>
        /// <param name="language">The string of the language</param>
        /// <returns>The <see cref="CultureInfo"/></returns>
        public static CultureInfo GetCultureFromLanguage(string language)
        {
            // A name that resolves to a culture but is not in SupportedCultures, for example
            // en-US, returns the en-CA default instead.
            var culture = CultureInfo.GetCultureInfo(language);
            if (culture == null || !CultureIsSupported(language))
            {
                return GetDefaultCulture();
            }
            return culture;
        }

        /// <summary>
        /// Get the current culture info as a CultureInfo <see cref="CultureInfo"/>
        /// </summary>
        /// <returns>The current culture info as a CultureInfo</returns>
        public static CultureInfo GetCurrentCulture()
        {
            // This is read from the calling thread, so a thread with a different UI culture gets
            // different fallback formats from the getters below.
            return Thread.CurrentThread.CurrentUICulture;
        }

        /// <summary>
        /// Get the default culture info as a CultureInfo <see cref="CultureInfo"/>
        /// </summary>
        /// <returns>The default culture info as a string</returns>
        public static CultureInfo GetDefaultCulture()
        {
            // GetCultureInfo returns a cached, read-only instance, so callers must not modify it.
            return CultureInfo.GetCultureInfo(DefaultCulture);
        }

        /// <summary>
        /// Validate if a culture name is supported by the client
        /// </summary>
        /// <param name="cultureName">The culture name</param>
        /// <returns>True, If the culture name is supported by the client</returns>
        public static bool CultureIsSupported(string cultureName)
        {
            // Matching is exact and case-sensitive: fr-CA is supported, but fr-ca and the neutral
            // fr are not.
            return SupportedCultures.Contains(cultureName);
        }

        /// <summary>
        /// Validate if a culture info is supported by the client
        /// </summary>
        /// <param name="culture">The <see cref="CultureInfo"/></param>
        /// <returns>True, If the culture info <see cref="CultureInfo"/> is supported by the client</returns>
        public static bool CultureIsSupported(CultureInfo culture)
        {
            // Compares the culture's Name, so the CultureInfo for fr-CA matches through the string
            // overload.
            return CultureIsSupported(culture.Name);
        }

        /// <summary>
        /// Return the shortDatePattern according to the current Locked label language.
        /// In case of server failure, returns the current culture short date pattern.
        /// </summary>
        /// <returns>The shortDatePattern according to the current Locked label language</returns>
        public static string GetShortDateFormat()
        {
            // Only a null label triggers the fallback; any other returned string is used as the
            // pattern as it is.
            return ResourceHelper.GetLabel("Culture_ShortDatePattern") ?? GetCurrentCulture().DateTimeFormat.ShortDatePattern;
        }

        /// <summary>
        /// Return the shortTimePattern according to the current Locked label language.
        /// In case of server failure, returns the current culture short time pattern.
        /// </summary>
        /// <returns>The shortTimePattern according to the current Locked label language</returns>
        public static string GetShortTimeFormat()
        {
            return ResourceHelper.GetLabel("Culture_ShortTimePattern") ?? GetCurrentCulture().DateTimeFormat.ShortTimePattern;
        }

        /// <summary>
        /// Return the dateTimePattern according to the current Locked label language
        /// </summary>
        /// <returns>The dateTimePattern according to the current Locked label language</returns>
        public static string GetDateTimeFormat()
        {
            var shortDatePattern = GetShortDateFormat();
            var shortTimePattern = GetShortTimeFormat();
            // Joins the two patterns with one space, so dd/MM/yyyy and HH:mm give dd/MM/yyyy
            // HH:mm. Each half falls back to the culture on its own.
            return $@"{shortDatePattern} {shortTimePattern}";
        }

        /// <summary>
        /// Return the decimal separator char as defined by the current Locked label language.
        /// In case of server failure, returns the current culture decimal separator.
        /// </summary>
        /// <returns>The decimal separator char</returns>
        public static string GetDecimalChar()
        {
            // Besides null, a label equal to its own key counts as missing here, so a lookup that
            // returns the key falls back to the current culture's currency decimal separator. The
            // label is fetched up to three times.
            return ResourceHelper.GetLabel("Culture_CurrencyDecimalSeparator") != null && ResourceHelper.GetLabel("Culture_CurrencyDecimalSeparator") != $"Culture_CurrencyDecimalSeparator"
                ? ResourceHelper.GetLabel("Culture_CurrencyDecimalSeparator")
                : GetCurrentCulture().NumberFormat.CurrencyDecimalSeparator;
        }

        /// <summary>
        /// Return the thousand separator char as defined by the current Locked label language.
        /// In case of server failure, returns the current culture thousand separator.
        /// </summary>
        /// <returns>The thousand separator char</returns>
        public static string GetThousandChar()
        {
            // Follows the same rule as GetDecimalChar for the currency group separator: a null
            // label, or one equal to its key, falls back to the current culture's value.
            return ResourceHelper.GetLabel("Culture_CurrencyGroupSeparator") != null && ResourceHelper.GetLabel("Culture_CurrencyGroupSeparator") != $"Culture_CurrencyGroupSeparator"
                ? ResourceHelper.GetLabel("Culture_CurrencyGroupSeparator")
                : GetCurrentCulture().NumberFormat.CurrencyGroupSeparator;
        }
    }
}
