/*
 * Reads a setting from the application's appSettings configuration section by key and returns it
 * as an object, or null when the key is absent.
 */
using System.Configuration;
using FendeVan.Core.Tools.Interfaces;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;

namespace FendeVan.Core.Tools
{
    [Bind]
    public class ConfigurationTool : IConfigurationTool
    {
        public object GetConfigurationValue(string key)
        {
            return ConfigurationManager.AppSettings[key];
        }
    }
}
