/*
 * Reads app settings, connection strings and typed configuration sections from the application
 * configuration through System.Configuration.ConfigurationManager.
 */
using VALVIVIO.LORREVEX.Fwk.IOWrappers.Interfaces;
using System.Configuration;

namespace VALVIVIO.LORREVEX.Fwk.IOWrappers
{
    public class ConfigurationManagerWrapper : IConfigurationManager
    {
        public string AppSettings(string item)
        {
            return ConfigurationManager.AppSettings[item];
        }

        public string ConnectionStrings(string name)
        {
            return ConfigurationManager.ConnectionStrings[name].ConnectionString;
        }

        public T GetSection<T>(string sectionName)
        {
            // The cast throws InvalidCastException if the section's handler yields an object that
            // is not a T.
            return (T)ConfigurationManager.GetSection(sectionName);
        }
    }
}
