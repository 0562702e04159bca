/*
 * Looks up localized strings in the application's resources, by default in the culture
 * LocalizationHelper reports. GetLabel returns null for an unknown name, while GetEnumStr builds
 * keys such as UpdateServiceActionEnum_Closed and returns that key itself when no resource
 * matches.
 */
using System;
using System.Globalization;

namespace VALVIVIO.IPA.Desktop.Helpers
{
    public static class ResourceHelper
    {
        public static string GetLabel(string resourceName)
        {
            return GetLabel(resourceName, LocalizationHelper.GetCurrentCulture());
        }

        public static string GetLabel(string resourceName, CultureInfo cultureInfo)
        {
            return Properties.Resources.ResourceManager.GetString(resourceName, cultureInfo);
        }

        public static string GetEnumStr(Enum enumValue)
        {
            string localizedKeyWord = string.Format("{0}_{1}", enumValue.GetType().Name, enumValue);
            string label = Properties.Resources.ResourceManager.GetString(localizedKeyWord, LocalizationHelper.GetCurrentCulture());
            return label ?? localizedKeyWord;
        }
    }
}
