/*
 * Marks synchronization state; Recent is zero and so the default.
 */
namespace FendeVan.Core.Models.Synchronization
{
    public enum Status
    {
        Recent = 0,
        Old = 1,
        New = 2,
        Disabled = 3
    }
}
