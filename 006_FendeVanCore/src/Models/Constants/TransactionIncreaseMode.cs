/*
 * Stored as a byte; it uses the same 1 and 2 codes as TransactionMode.
 */
namespace FendeVan.Core.Models.Constants
{
    public enum TransactionIncreaseMode:byte
    {
        Percentage = 1,
        DollarAmount = 2
    }
}
