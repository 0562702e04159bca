/*
 * Deposit recurrence, where 0 (OneTime) is the default value.
 */
namespace FendeVan.Core.Models.Constants
{
    public enum DepositRecurrence
    {
        OneTime = 0,
        Recurring = 1
    }
}
