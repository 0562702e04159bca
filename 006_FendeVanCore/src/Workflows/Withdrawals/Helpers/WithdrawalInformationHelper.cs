/*
 * Copies a transaction's fields one by one into a new WithdrawalInformation. A null PolicyId
 * becomes 0, AvailableWithdrawalTypes stays null and IsRemovable stays false. A field added to
 * WithdrawalInformation is filled only once it is also mapped here.
 */
using System.Collections.Generic;
using FendeVan.Core.Models;
using FendeVan.Core.Workflows.Withdrawals.Common;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Repositories;
using FendeVan.Core.Workflows.Transactions.Helpers;
using FendeVan.Core.Models.ACORD2.Extensions;
using FendeVan.Core.Infrastructure.Extensions;
using FendeVan.Core.Workflows.Transactions;
using FendeVan.Core.Workflows.PolicyProducts.Extensions;
using FendeVan.Core.Repositories.Services;

namespace FendeVan.Core.Workflows.Withdrawals.Helpers
{
    [Bind]
    public class WithdrawalInformationHelper : IWithdrawalInformationHelper
    {
        /// <summary>
        /// Returns a new object on every call, so the count check in CreateWithdrawalCommandHandler
        /// does not reach GetMaximumWithdrawals' null case through this path.
        /// </summary>
        public WithdrawalInformation MapFromTransaction(Transaction transaction)
        {
			return new WithdrawalInformation()
			{
      PolicyId = transaction.PolicyId.GetValueOrDefault(),
			CaseTransactionId = transaction.CaseTransactionId,
			TransactionType = transaction.TransactionType,
			SubType = transaction.SubType,
			TertiaryType = transaction.TertiaryType,
			Amount = transaction.Amount,
			StartYear = transaction.StartYear,
			EndYear = transaction.EndYear,
			StartAge = transaction.StartAge,
			EndAge = transaction.EndAge,
			Unit = transaction.Unit
			};
        }
    }
}
