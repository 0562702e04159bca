/*
 * Builds withdrawal information from a transaction.
 */
using FendeVan.Core.Models;
using FendeVan.Core.Workflows.Withdrawals.Common;

namespace FendeVan.Core.Workflows.Withdrawals.Helpers
{
    public interface IWithdrawalInformationHelper
    {
        WithdrawalInformation MapFromTransaction(Transaction transaction);
    }
}
