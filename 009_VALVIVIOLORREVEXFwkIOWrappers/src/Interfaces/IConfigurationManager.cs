/*
 * Contract for reading app settings, connection strings and typed configuration sections by name.
 */
namespace VALVIVIO.LORREVEX.Fwk.IOWrappers.Interfaces
{
    public interface IConfigurationManager
    {
        string AppSettings(string item);
        string ConnectionStrings(string name);

        T GetSection<T>(string sectionName);
    }
}
