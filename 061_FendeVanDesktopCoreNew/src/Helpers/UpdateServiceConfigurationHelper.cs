/*
 * Reads update-service settings from the application configuration and locates the updater
 * executable under the installation path.
 */
using System.Configuration;
using System.IO;

namespace FendeVan.Desktop.CoreNew.Helpers
{
    public class UpdateServiceConfigurationHelper : IUpdateServiceConfigurationHelper
    {
        public string GetApplicationTag()
        {
            return ConfigurationManager.AppSettings["UpdateService:ApplicationTag"];
        }

        public int GetExpirationDateSoftLimitDelayInDays()
        {
            // int.Parse throws if the setting is missing or not a whole number, so both limit
            // delays must be configured.
            return int.Parse(ConfigurationManager.AppSettings["UpdateService:ExpirationDateSoftLimitDelayInDays"]);
        }

        public int GetExpirationDateHardLimitDelayInDays()
        {
            return int.Parse(ConfigurationManager.AppSettings["UpdateService:ExpirationDateHardLimitDelayInDays"]);
        }

        public string GetUpdaterExecutablePath()
        {
            var sPath = DesktopHelper.ObtenirPathInstallation();

            var updaterPath = string.Empty;

            // An "UpdaterNouveau" folder in the installation path, when present, takes priority
            // over "Updater"; the executable name is the same in both.
            if (Directory.Exists(Path.Combine(sPath, "UpdaterNouveau")))
            {
                updaterPath = Path.Combine(sPath, @"UpdaterNouveau\VALVIVIO.IPA.Desktop.Updater.exe");
            }
            else
            {
                updaterPath = Path.Combine(sPath, @"Updater\VALVIVIO.IPA.Desktop.Updater.exe");
            }

            return updaterPath;
        }
    }
}
