/*
 * Exposes the culture stored in the application's user settings, reading an empty stored value as
 * null and saving the settings at once on every assignment.
 */
using FendeVan.Desktop.CoreNew.Providers.Settings;

namespace VALVIVIO.IPA.Desktop.Providers.Settings
{
    class SettingsProvider : ISettingsProvider
    {
        public string NomCulture
        {
            get
            {
                return string.IsNullOrEmpty(Properties.Settings.Default.Culture) ? null : Properties.Settings.Default.Culture;
            }
            set
            {
                Properties.Settings.Default.Culture = value;
                Properties.Settings.Default.Save();
            }
        }
    }
}
