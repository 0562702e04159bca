/*
 * The increase mode is stored in a single byte: percentage is 1 and dollar amount is 2.
 */
namespace FendeVan.Core.Models.Constants
{
    public enum CaseTransactionIncreaseMode : byte
    {
        Percentage = 1,
        DollarAmount = 2,
    }
}
