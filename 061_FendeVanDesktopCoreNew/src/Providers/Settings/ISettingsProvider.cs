/*
 * Exposes a single setting, NomCulture, which is a readable and writable string.
 */
namespace FendeVan.Desktop.CoreNew.Providers.Settings
{
    public interface ISettingsProvider
    {
        string NomCulture { get; set; }
    }
}
