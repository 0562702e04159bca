/*
 * Returns version and date strings for the executing assembly or an assembly chosen by namespace,
 * along with the GetSoftVersion and GetCompatibilityVersion strings.
 */
namespace FendeVan.Core.Infrastructure.Helpers
{
    public interface IVersionHelper
    {
        string GetExecutingAssemblyVersion();

        string GetAssemblyVersion(string ns);

        string GetExecutingAssemblyDate();

        string GetAssemblyDate(string ns);

        string GetSoftVersion();

        string GetCompatibilityVersion();
    }
}
