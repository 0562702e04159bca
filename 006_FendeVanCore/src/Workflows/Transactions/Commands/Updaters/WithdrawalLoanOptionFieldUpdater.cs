/*
 * Switches a policy between no withdrawals or loans, withdrawals, and loans. Update reads the
 * current option from the policy's "PlanDetails" metadata and parses the new one from the command.
 * It then deletes rows, adds default transactions or converts existing rows, writes the new option
 * back to metadata and saves. Deletes and conversions are bulk Entity Framework Plus calls that
 * run against the database at once. Added defaults are tracked on policy.Transactions and are only
 * written by the final SaveChangesAsync. The returned information asks for a withdrawals refresh.
 */
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Core.Engines.Configuration;
using FendeVan.Core.Engines.Configuration.Extensions;
using FendeVan.Core.Models;
using FendeVan.Core.Models.ACORD2.Extensions;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.Insureds.Helpers;
using FendeVan.Core.Workflows.PolicyProducts.Helpers;
using FendeVan.Core.Workflows.Policies.Common;
using FendeVan.Core.Workflows.Transactions.Commands.Information;
using FendeVan.Core.Workflows.Withdrawals.Commands.Information;
using FendeVan.Core.Infrastructure.Helpers;
using FendeVan.Shared.Infrastructure.Ninject;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using Z.EntityFramework.Plus;

namespace FendeVan.Core.Workflows.Transactions.Commands.Updaters
{
	[Bind("WithdrawalLoanOption")]
	public class WithdrawalLoanOptionFieldUpdater : ITransactionsFieldUpdater
	{
		private readonly IPolicyProductConfigurationFactory _policyProductConfigurationFactory;
		private readonly IFendeVanKernel _fendeVanKernel;

		public WithdrawalLoanOptionFieldUpdater(IFendeVanKernel fendeVanKernel, IPolicyProductConfigurationFactory policyProductConfigurationFactory)
		{
			_fendeVanKernel = fendeVanKernel;
			_policyProductConfigurationFactory = policyProductConfigurationFactory;
		}

		public async Task<TransactionUpdaterInformation> Update(UpdateTransactionsCommand command, Policy policyToUpdate, IFendeVanDbContext dbContext,
			TransactionUpdaterInformation transactionUpdaterInformation)
		{
			var currentWithdrawalLoanOption = GetCurrentWithdrawalLoanOption(policyToUpdate);
			var newWithdrawalLoanOption = GetNewWithdrawalLoanOption(command);

			// The current option matters only when moving to withdrawals or loans. Choosing None
			// deletes every withdrawal and loan row whatever the current option is, and choosing
			// the option already in force changes no transactions.
			switch (newWithdrawalLoanOption)
			{
				case WithdrawalLoanOption.None:
					await DeleteAllWithdrawalsAndLoans(policyToUpdate, dbContext);
					break;
				case WithdrawalLoanOption.Withdrawals:

					if (currentWithdrawalLoanOption == WithdrawalLoanOption.None)
						AddDefaultTransaction(policyToUpdate, TransactionType.Withdrawal, TransactionSubType.MaximumWithdrawal);
					else if (currentWithdrawalLoanOption == WithdrawalLoanOption.Loans)
					{
						// This deletion must run before the conversion, since ReplaceSubType moves
						// only the recurring and maximum subtypes and would leave the
						// interest-rate row as a loan.
						await DeleteLoanRateTransaction(policyToUpdate, dbContext);
						await ConvertLoansToWithdrawals(command, dbContext);
					}

					break;
				case WithdrawalLoanOption.Loans:
					if (currentWithdrawalLoanOption == WithdrawalLoanOption.None)
					{
						AddDefaultTransaction(policyToUpdate, TransactionType.Loan, TransactionSubType.MaximumLoan);
						AddDefaultTransaction(policyToUpdate, TransactionType.Loan, TransactionSubType.LoanInterestRate);
					}
					else if (currentWithdrawalLoanOption == WithdrawalLoanOption.Withdrawals)
					{
						// This default is only tracked and not yet saved, so the bulk conversion
						// on the next line, which matches stored Withdrawal rows, leaves it alone.
						AddDefaultTransaction(policyToUpdate, TransactionType.Loan, TransactionSubType.LoanInterestRate);
						await ConvertWithdrawalsToLoans(command, dbContext);
					}

					break;
			}

			// The metadata is written even when no case above changed any transactions, and the
			// save then persists both the metadata and any added defaults.
			SaveWithdrawalLoanOption(policyToUpdate, newWithdrawalLoanOption);
			await dbContext.SaveChangesAsync();

			transactionUpdaterInformation.HubInformationList.Add(new RefreshWithdrawalsHubInformation());

			return transactionUpdaterInformation;
		}

		private WithdrawalLoanOption GetCurrentWithdrawalLoanOption(Policy policy)
		{
			// Returns None when the policy has no "PlanDetails" metadata; otherwise the stored int
			// is cast straight to the enum.
			var planDetailsMetadataInformation = _fendeVanKernel.TryGet<IMetadataHelper>().Cast<PolicyMetadata, PlanDetailsMetadataInformation>(policy.Metadata, "PlanDetails");

			return planDetailsMetadataInformation == null ? WithdrawalLoanOption.None : (WithdrawalLoanOption)planDetailsMetadataInformation.WithdrawalLoanOption;
		}

		private WithdrawalLoanOption GetNewWithdrawalLoanOption(UpdateTransactionsCommand command)
		{
			return Parse(command.FieldValue);
		}

		private void SaveWithdrawalLoanOption(Policy policy, WithdrawalLoanOption withdrawalLoanOption)
		{
			var metadataHelper = _fendeVanKernel.TryGet<IMetadataHelper>();
			// Builds a metadata object that sets only the option value before handing it to the
			// helper.
			var planDetailsMetadataInformation = new PlanDetailsMetadataInformation
			{
				WithdrawalLoanOption = (int)withdrawalLoanOption
			};
			metadataHelper.SetValues(planDetailsMetadataInformation, policy.Metadata, "PlanDetails", "PolicyId", policy.PolicyId);
		}

		private async Task DeleteAllWithdrawalsAndLoans(Policy policy, IFendeVanDbContext dbContext)
		{
			// Deletes both withdrawal and loan rows of every subtype for this policy in one
			// statement.
			await dbContext.Transactions.Where(ct =>
					ct.PolicyId == policy.PolicyId && (ct.TransactionType == TransactionType.Withdrawal || ct.TransactionType == TransactionType.Loan))
				.DeleteAsync();
		}

		private async Task DeleteLoanRateTransaction(Policy policy, IFendeVanDbContext dbContext)
		{
			await dbContext.Transactions.Where(ct => ct.PolicyId == policy.PolicyId && ct.TransactionType == TransactionType.Loan
				&& ct.SubType == TransactionSubType.LoanInterestRate).DeleteAsync();
		}

		private async Task ConvertWithdrawalsToLoans(UpdateTransactionsCommand command, IFendeVanDbContext dbContext)
		{
			await ReplaceSubType(command.PolicyId, TransactionType.Withdrawal, TransactionType.Loan, TransactionSubType.RecurringWithdrawal, TransactionSubType.RecurringLoan,
				dbContext);
			await ReplaceSubType(command.PolicyId, TransactionType.Withdrawal, TransactionType.Loan, TransactionSubType.MaximumWithdrawal, TransactionSubType.MaximumLoan,
				dbContext);
		}

		private async Task ConvertLoansToWithdrawals(UpdateTransactionsCommand command, IFendeVanDbContext dbContext)
		{
			await ReplaceSubType(command.PolicyId, TransactionType.Loan, TransactionType.Withdrawal, TransactionSubType.RecurringLoan, TransactionSubType.RecurringWithdrawal,
				dbContext);
			await ReplaceSubType(command.PolicyId, TransactionType.Loan, TransactionType.Withdrawal, TransactionSubType.MaximumLoan, TransactionSubType.MaximumWithdrawal,
				dbContext);
		}

		private async Task ReplaceSubType(int policyId, TransactionType oldType, TransactionType newType, TransactionSubType oldSubType, TransactionSubType newSubType, IFendeVanDbContext dbContext)
		{
			// Only rows matching both the old type and the old subtype are retyped; rows with any
			// other subtype are untouched.
			await dbContext.Transactions.Where(ct => ct.PolicyId == policyId  && ct.TransactionType == oldType && ct.SubType == oldSubType).UpdateAsync(ct => new Transaction
			{
				TransactionType = newType,
				SubType = newSubType
			});
		}

		private void AddDefaultTransaction(Policy policy, TransactionType transactionType, TransactionSubType subType)
		{
			// First throws when no configuration section matches the requested type and subtype.
			var transactionConfiguration = _policyProductConfigurationFactory.GetInstance<TransactionConfiguration>().GetConfigurationSections().AsQueryable()
				.FilterByTransactionTypes(transactionType, subType).First();
			var endYear = GetMaxEndYear(policy);

			// Copies each field from the configuration except EndYear, which comes from the
			// policy's ages.
			var transactionInformation = new Transaction
			{
				PolicyId = policy.PolicyId,
				TransactionType = transactionConfiguration.TransactionType,
				SubType = transactionConfiguration.SubType,
				TertiaryType = transactionConfiguration.TertiaryType,
				Amount = transactionConfiguration.Amount,
				Frequency = transactionConfiguration.Frequency,
				StartYear = transactionConfiguration.StartYear,
				EndYear = endYear,
				Unit = transactionConfiguration.Unit,
				Mode = transactionConfiguration.Mode,
				SolveType = transactionConfiguration.SolveType
			};

			policy.Transactions.Add(transactionInformation);
		}

		private int GetMaxEndYear(Policy policy)
		{
			var effectiveIssueAge = _fendeVanKernel.TryGet<IInsuredAgeHelper>().GetEffectiveIssueAge(policy);
			var productMaturityAge = _fendeVanKernel.Get<IPolicyProductHelper>().GetProductMaturityAge(CoverageProductCode.Base);
			// For example, a product maturity age of 100 and an effective issue age of 45 give an
			// end year of 55.
			var endYear = productMaturityAge - effectiveIssueAge;

			return endYear;
		}

		private WithdrawalLoanOption Parse(string value)
		{
			// Matching is exact and case-sensitive. A null value or any other text, such as
			// "loans", falls to default and returns None, which makes Update delete all
			// withdrawals and loans.
			switch (value)
			{
				case "None":
					return WithdrawalLoanOption.None;
				case "Withdrawals":
					return WithdrawalLoanOption.Withdrawals;
				case "Loans":
					return WithdrawalLoanOption.Loans;
				default:
					return WithdrawalLoanOption.None;
			}
		}
	}
}
