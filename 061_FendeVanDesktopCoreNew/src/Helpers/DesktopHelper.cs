/*
 * Reads facts about the machine from Windows: the processor id through WMI, and the install path
 * from the local machine registry. For the path, the 64-bit view is tried first and the 32-bit
 * view only if that gave nothing.
 */
using Microsoft.Win32;
using System.Management;

namespace FendeVan.Desktop.CoreNew.Helpers
{
    /// <summary>
    /// Helper offrant des méthodes utiles a la launcher ela
    /// </summary>
    public static class DesktopHelper
    {
        public static string GetCPUId()
        {
            var cpuId = string.Empty;
            ManagementClass managClass = new ManagementClass("win32_processor");
            ManagementObjectCollection managCollec = managClass.GetInstances();

            // Returns at the first processor instance, so on a machine with several processors
            // only the first one counts; with no instances the empty string is returned.
            foreach (ManagementObject managObj in managCollec)
            {
                return managObj.Properties["processorID"].Value.ToString();
            }

            return cpuId;
        }

        public static string ObtenirPathInstallation()
        {
            string valeurRegistrePathModeLocal = string.Empty;

            // Tried under Wow6432Node in the 64-bit view first, with the 32-bit view as fallback
            // when the result is null or empty.
            valeurRegistrePathModeLocal = ObtenirValeurRegistrePathModeLocal(valeurRegistrePathModeLocal, RegistryView.Registry64, "SOFTWARE\\Wow6432Node\\Quanedor\\Illustration");
            if (string.IsNullOrEmpty(valeurRegistrePathModeLocal))
            {
                valeurRegistrePathModeLocal = ObtenirValeurRegistrePathModeLocal(valeurRegistrePathModeLocal, RegistryView.Registry32, "SOFTWARE\\Quanedor\\Illustration");
            }
            return valeurRegistrePathModeLocal;
        }

        /// <summary>
        /// The value passed in is returned unchanged when the key is absent, so it serves as the
        /// default.
        /// </summary>
        private static string ObtenirValeurRegistrePathModeLocal(string valeurRegistrePathModeLocal, RegistryView typeRegistre, string registreRouteCleInstallationIllustration)
        {
            RegistryKey baseKey = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, typeRegistre);

            // OpenSubKey gives null when the key does not exist, which the check below relies on.
            baseKey = baseKey.OpenSubKey(registreRouteCleInstallationIllustration);

            if (baseKey != null)
            {
                valeurRegistrePathModeLocal = baseKey.GetValue("InstallPath").ToString();
            }
            return valeurRegistrePathModeLocal;
        }

    }
}
