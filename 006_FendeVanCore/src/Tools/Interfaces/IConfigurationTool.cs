/*
 * Looks up a configuration value by key and returns it as object, so callers must cast it.
 */
namespace FendeVan.Core.Tools.Interfaces
{
    public interface IConfigurationTool
    {
        object GetConfigurationValue(string key);
    }
}
