/*
 * Adds one recurring withdrawal or loan to a policy and places it after the last existing one. The
 * handler loads the policy with its metadata and transactions. It returns an empty response when
 * the product's row limit is already reached. Otherwise it works out the new row's start and end
 * from the issue age, the product maturity age and the previous row. The plan details metadata
 * chooses loan or withdrawal defaults. The new row is built by sending a CreateTransactionCommand
 * through the mediator, and the created transaction is returned.
 */
using System.Threading.Tasks;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.Insureds.Helpers;
using FendeVan.Core.Workflows.Policies.Common;
using FendeVan.Core.Workflows.PolicyProducts.Helpers;
using FendeVan.Core.Workflows.Transactions.Commands;
using FendeVan.Core.Workflows.Transactions.Common;
using FendeVan.Shared.Infrastructure.Extensions;
using FendeVan.Shared.Infrastructure.Ninject;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using ShortBus;
using FendeVan.Core.Models.Constants;
using System.Linq;
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Core.Workflows.Transactions.Helpers;
using FendeVan.Core.Models.ACORD2.Extensions;
using log4net;
using System;
using System.Data.Entity;
using FendeVan.Core.Repositories;
using FendeVan.Core.Infrastructure.Helpers;
using System.Reflection;
using FendeVan.Core.Workflows.Withdrawals.Common;
using FendeVan.Core.Workflows.Withdrawals.Helpers;
using FendeVan.Core.Workflows.Common.Responses;
using FendeVan.Core.Workflows.Transactions.Extensions;

namespace FendeVan.Core.Workflows.Withdrawals.Commands
{
	/// <summary>
	/// Request naming the target policy and a connection id, which is passed unchanged to the inner
	/// CreateTransactionCommand.
	/// </summary>
	public class CreateWithdrawalCommand : IAsyncRequest<CreateWithdrawalCommandResponse>
	{
		public int PolicyId { get; set; }
		public string ConnectionId { get; set; }
	}

    [Bind]
	public class CreateWithdrawalCommandHandler : IAsyncRequestHandler<CreateWithdrawalCommand, CreateWithdrawalCommandResponse>
    {
        /// <summary>
        /// Logger keyed by this handler's type; it is used only for the missing-configuration
        /// message.
        /// </summary>
        private readonly ILog _log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
		private readonly IFendeVanDbContextFactory _dbContextFactory;
		private readonly IFendeVanKernel _fendeVanKernel;
		private readonly IMediator _mediator;
		private readonly IDefaultTransactionHelper _defaultTransactionHelper;

		public CreateWithdrawalCommandHandler(IFendeVanDbContextFactory dbContextFactory,
			IFendeVanKernel fendeVanKernel, IMediator mediator,
			IDefaultTransactionHelper defaultTransactionHelper
        )
		{
			_dbContextFactory = dbContextFactory;
			_fendeVanKernel = fendeVanKernel;
			_mediator = mediator;
			_defaultTransactionHelper = defaultTransactionHelper;
		}

		[Logging]
		public async Task<CreateWithdrawalCommandResponse> HandleAsync(CreateWithdrawalCommand command)
		{
			// The query uses the Quoting schema context. Metadata and Transactions are loaded
			// eagerly because the limit check, the plan details lookup and the start values all
			// read them from this single load.
			var policy = await _dbContextFactory.Get(SchemaName.Quoting)
				.Policies.Where(p => p.PolicyId == command.PolicyId)
				.Include(p => p.Metadata)
				.Include(p => p.Transactions).FirstOrDefaultAsync();

			// Loan interest rate rows are excluded, so only real withdrawal and loan rows count
			// toward the limit and toward picking the previous row.
			var withdrawals = policy.Transactions.Where(ct => (ct.TransactionType == TransactionType.Withdrawal || ct.TransactionType == TransactionType.Loan) && ct.SubType != TransactionSubType.LoanInterestRate).ToList();
			if (withdrawals.Any())
			{
				WithdrawalInformation withdrawal = null;
				// Helpers are resolved from the kernel on each call rather than taken through the
				// constructor.
				var withdrawalsConfigurationHelper = _fendeVanKernel.TryGet<IWithdrawalsConfigurationHelper>();
				withdrawal = _fendeVanKernel.TryGet<IWithdrawalInformationHelper>().MapFromTransaction(withdrawals.First());
				// The limit is looked up with the first matching row's transaction type, but it is
				// compared against the count of withdrawals and loans together. When the count
				// reaches the limit, the response has no Transaction and nothing is created.
				var maxTransactions = withdrawalsConfigurationHelper.GetMaximumWithdrawals(withdrawal);
				if(withdrawals.Count >= maxTransactions)
				{
					return new CreateWithdrawalCommandResponse();
				}
			}
			var insuredAge = _fendeVanKernel.TryGet<IInsuredAgeHelper>().GetEffectiveIssueAge(policy);
			var maturityAge = _fendeVanKernel.Get<IPolicyProductHelper>().GetProductMaturityAge();
			// Holds a number of policy years, not an age: maturity age minus issue age, e.g. 100 -
			// 45 = 55.
			var maximumEndAge = GetMaxEndYear(policy, maturityAge);
			var defaultEndAge = maturityAge;
			// The previous row is the last one in loaded order, with no explicit sort. When there
			// is none, the end year and end age fall back to the policy maximums.
			var currentTransaction = withdrawals.LastOrDefault();
			// A previous row with a null EndYear also falls back to maximumEndAge, which then
			// makes the next start equal to that maximum.
			var endYear = currentTransaction?.EndYear ?? maximumEndAge;
			var endAge = currentTransaction?.EndAge ?? defaultEndAge;
			var withdrawalLoanOption = GetCurrentWithdrawalLoanOption(policy);
			var transactionConfiguration = GetCaseTransactionConfiguration(withdrawalLoanOption);

			// Missing defaults for the chosen type stop the command with an exception before
			// anything is written.
			if (transactionConfiguration == null)
			{
				_log.Debug("Could not find default configuration for withdrawal or loan");
				throw new Exception("Could not find default configuration withdrawal or loan");
			}

			// Get new start/end values for the new transaction based off the previous transaction
			var unit = currentTransaction != null ? currentTransaction.Unit : TransactionUnit.Year;
			// The previous row's unit and tertiary type are carried over so the new row continues
			// in the same terms. A first row defaults to a yearly, before-tax distribution.
			var tertiaryType = currentTransaction != null ? currentTransaction.TertiaryType : TransactionTertiaryType.DistributionBeforeTax;
			int? startYear = default(int?);
			int? endYearNullable = default(int?);
			int? startAge = default(int?);
			int? endAgeNullable = default(int?);

			// Only the pair that matches the unit is filled and the other pair stays null. A unit
			// that is neither Year nor Age leaves all four values null.
			if (unit == TransactionUnit.Year)
			{
				//  If currentTransaction is null, startYear is the configured start year else is
				//  endYear + 1 if that is less than maxEndYear else just maxEndYear
				startYear = currentTransaction == null ? transactionConfiguration.StartYear : (endYear < maximumEndAge ? endYear + 1 : maximumEndAge);
				// Example: with a maximum of 55 and a previous EndYear of 20, the new row runs
				// from 21 to 55; a previous EndYear of 55 gives 55 to 55.
				endYearNullable = maximumEndAge;
			}
			else if(unit == TransactionUnit.Age)
			{
				// By age, the configured StartYear acts as an offset from issue age, e.g. 45 + 5 =
				// 50. With a previous row, the start is the next age after its end, capped at
				// maturity age, and the row always ends at maturity age.
				startAge = currentTransaction == null ? insuredAge + transactionConfiguration.StartYear : (endAge < maturityAge ? endAge + 1 : maturityAge);
				endAgeNullable = maturityAge;
			}

			//  LDA.1.0.RQ.1898 - First Withdrawal Year
			//  LDA.1.0.RQ.1907 - First Withdrawal Age
			var result = await _mediator.RequestThrowAsync(new CreateTransactionCommand
			{
				TransactionInformation = new TransactionInformation
				{
					TransactionParent = TransactionParent.Policy,
					PolicyId = command.PolicyId,
					TransactionType = transactionConfiguration.TransactionType,
					SubType = transactionConfiguration.SubType,
					TertiaryType = tertiaryType,
					Frequency = transactionConfiguration.Frequency,
					Amount = transactionConfiguration.Amount,
					StartYear = startYear,
					EndYear = endYearNullable, 
					StartAge = startAge,    
					EndAge = endAgeNullable,   
					Unit = unit //  LDA.1.0.RQ.1795
				},
				ConnectionId = command.ConnectionId
			});

			return new CreateWithdrawalCommandResponse
			{
				Transaction = result.Transaction
			};
		}

		/// <summary>
		/// Loans maps to a recurring loan; Withdrawals, None and any other value map to a recurring
		/// withdrawal. HandleAsync treats a null result from the default helper as an error.
		/// </summary>
		public TransactionConfiguration GetCaseTransactionConfiguration(WithdrawalLoanOption withdrawalLoanOption)
		{
			TransactionSubType transactionSubType;
			TransactionType transactionType;
			switch (withdrawalLoanOption)
			{
				case WithdrawalLoanOption.Loans:
					transactionSubType = TransactionSubType.RecurringLoan;
					transactionType = TransactionType.Loan;
					break;
				default:
					transactionSubType = TransactionSubType.RecurringWithdrawal;
					transactionType = TransactionType.Withdrawal;
					break;
			}

			return _defaultTransactionHelper.GetDefaultTransaction(transactionType, transactionSubType);
		}

		/// <summary>
		/// Reads the PlanDetails metadata block. When it is missing, the option is None, which
		/// leads to withdrawal defaults.
		/// </summary>
		private WithdrawalLoanOption GetCurrentWithdrawalLoanOption(Policy policy)
		{
			var planDetails = _fendeVanKernel.TryGet<IMetadataHelper>().Cast<PolicyMetadata, PlanDetailsMetadataInformation>(policy.Metadata, "PlanDetails");
			return planDetails == null ? WithdrawalLoanOption.None : (WithdrawalLoanOption)planDetails.WithdrawalLoanOption;
		}

		/// <summary>
		/// Returns the number of policy years from issue to maturity. The issue age is fetched
		/// again from the same helper that HandleAsync uses.
		/// </summary>
		private int GetMaxEndYear(Policy policy, int maturityAge)
		{
			var insuredAge = _fendeVanKernel.TryGet<IInsuredAgeHelper>().GetEffectiveIssueAge(policy);

			//  Deduced from the issue age to get the max end year
			var maximumEndAge = maturityAge - insuredAge;

			return maximumEndAge;
		}
    }
}
