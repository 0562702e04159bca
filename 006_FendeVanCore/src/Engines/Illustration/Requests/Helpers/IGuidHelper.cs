/*
 * Returns GUIDs as strings, one computed from a string argument and one that takes no input.
 */
namespace FendeVan.Core.Engines.Illustration.Requests.Helpers
{
    public interface IGuidHelper
    {
        string GetDeterministicGuid(string s);
        string RandomUuid();
    }
}
