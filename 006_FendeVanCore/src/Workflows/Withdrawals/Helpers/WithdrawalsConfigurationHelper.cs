/*
 * Supplies withdrawal limits and choices. GetMaximumWithdrawals reads the current policy product's
 * configuration through the injected service. GetAvailableWithdrawalTypes maps the plan's
 * withdrawal or loan option to the subtypes that can be chosen.
 */
using System.Collections.Generic;
using System.Linq;
using FendeVan.Core.Infrastructure.Extensions;
using FendeVan.Core.Models.ACORD2.Extensions;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Repositories.Services;
using FendeVan.Core.Workflows.PolicyProducts.Extensions;
using FendeVan.Core.Workflows.Withdrawals.Common;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Repositories;

namespace FendeVan.Core.Workflows.Withdrawals.Helpers
{
    [Bind]
    public class WithdrawalsConfigurationHelper : IWithdrawalsConfigurationHelper
    {
        private readonly ICurrentInformationService _currentInformationService;
        public WithdrawalsConfigurationHelper(ICurrentInformationService currentInformationService)
        {
            _currentInformationService = currentInformationService;
        }

		/// <summary>
		/// A null withdrawal returns int.MaxValue, so a check such as count &gt;= limit never
		/// triggers. Otherwise the limit is the largest IllusTxnMaxRows among the product's entries
		/// of that transaction type.
		/// </summary>
		public int GetMaximumWithdrawals(WithdrawalInformation withdrawal)
		{
			if(withdrawal == null)
			{
				return int.MaxValue;
			}

			return _currentInformationService.GetPolicyProduct()
				.GetLifeProductConfiguration()
				.IllustrationTxnList.FilterByType(withdrawal.TransactionType)
				.Max(tc => tc.IllusTxnMaxRows);
		}

		/// <summary>
		/// Builds a new list on each call. Options other than Withdrawals or Loans, such as None,
		/// give an empty list.
		/// </summary>
		public List<TransactionSubType> GetAvailableWithdrawalTypes(WithdrawalLoanOption withdrawalLoanOption)
		{
			switch (withdrawalLoanOption)
			{
				case WithdrawalLoanOption.Withdrawals:
					return new List<TransactionSubType>
					{
						TransactionSubType.RecurringWithdrawal, 
						TransactionSubType.MaximumWithdrawal
					};
				case WithdrawalLoanOption.Loans:
					return new List<TransactionSubType>
					{
						TransactionSubType.RecurringLoan,
						TransactionSubType.MaximumLoan
					};
				default:
					return new List<TransactionSubType>();
			}
		}
    }
}
