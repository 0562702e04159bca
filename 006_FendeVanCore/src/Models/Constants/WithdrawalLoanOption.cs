/*
 * Chooses withdrawals, loans or neither; None is zero and the default.
 */
namespace FendeVan.Core.Models.Constants
{
    public enum WithdrawalLoanOption
    {
        None = 0,
        Withdrawals =1,
        Loans = 2,
    }
}
