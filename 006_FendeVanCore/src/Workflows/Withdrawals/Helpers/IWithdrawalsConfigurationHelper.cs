/*
 * Answers withdrawal limits: the maximum withdrawal count for a given withdrawal payment, and the
 * transaction sub-types available for a withdrawal loan option.
 */
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Workflows.Withdrawals.Common;
using System.Collections.Generic;

namespace FendeVan.Core.Workflows.Withdrawals.Helpers
{
    public interface IWithdrawalsConfigurationHelper
    {
        int GetMaximumWithdrawals(WithdrawalInformation payment);
        List<TransactionSubType> GetAvailableWithdrawalTypes(WithdrawalLoanOption withdrawalLoanOption);
    }
}
