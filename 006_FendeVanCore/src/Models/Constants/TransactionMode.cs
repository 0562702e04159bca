/*
 * Percentage or dollar amount, with the same values as TransactionIncreaseMode but stored as an
 * int.
 */
namespace FendeVan.Core.Models.Constants
{
    public enum TransactionMode
    {
        Percentage = 1,
        DollarAmount = 2
    }
}
