/*
 * Case kinds with fixed integer values: Illustration is 1, eApp is 2.
 */
namespace FendeVan.Shared.Infrastructure
{
    public enum CaseType : int
    {
        Illustration = 1,
        eApp = 2
    }
}
