/*
 * Builds the list of transaction rows shown for one annuity and sorts them by OrderCode. It
 * reloads the annuity with its transactions and maps each transaction to a TransactionInformation.
 * A row is valid only when the transaction passes the transaction rule set and, if calculation
 * validation is requested, has no message from the full policy-and-calculation check. That policy
 * check runs once per call, not once per transaction, and its messages are matched to transactions
 * by entity id.
 */
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Core.Engines.Validation.Helpers;
using FendeVan.Core.Engines.Validation.Rules;
using FendeVan.Core.Infrastructure.Types.Enums;
using FendeVan.Core.Models;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Models.DatabaseContexts.Factory;
using FendeVan.Core.Workflows.Transactions.Common;
using AutoMapper;
using FendeVan.Core.Workflows.Validation.Helpers;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;

namespace FendeVan.Core.Workflows.Transactions.Helpers
{
	[Bind]
	public class AnnuityTransactionListHelper : IAnnuityTransactionListHelper
	{
		private readonly IFendeVanDbContextFactory _dbContextFactory;
		private readonly IValidateCaseHelper _validateCaseHelper;
		private readonly IValidationHelper _validationHelper;
		private readonly IValidationRulesProvider _validationRulesProvider;

		public AnnuityTransactionListHelper(IFendeVanDbContextFactory dbContextFactory, IValidateCaseHelper validateCaseHelper, IValidationHelper validationHelper, IValidationRulesProvider validationRulesProvider)
		{
			_dbContextFactory = dbContextFactory;
			_validateCaseHelper = validateCaseHelper;
			_validationHelper = validationHelper;
			_validationRulesProvider = validationRulesProvider;
		}

		public async Task<List<TransactionInformation>> RetrieveAsync(Annuity annuity, bool validateCalc = true)
		{
			var result = new List<TransactionInformation>();
			// Only the argument's AnnuityId and PolicyId are read; the transactions come from this
			// copy, reloaded through a fresh factory context with Transactions, Policy and
			// InsuredAnnuities eagerly included.
			var annuityDb = await _dbContextFactory.Get().Annuities.Where(a => a.AnnuityId == annuity.AnnuityId).Include(a => a.Transactions).Include(a => a.Policy).Include(a => a.InsuredAnnuities).FirstOrDefaultAsync();

			var validatePolicyAndCalc = (Workflows.Validation.Commands.ValidateFullPolicyCommandResponse)null;
			// When validateCalc is false the response stays null, and the else branch below
			// decides validity from the transaction rules alone.
			if (validateCalc)
				validatePolicyAndCalc = await _validateCaseHelper.ValidateCaseAndCalc(annuity.PolicyId, null);

			foreach (var ct in annuityDb.Transactions)
			{
				var transactionInformation = Mapper.Map<Transaction, TransactionInformation>(ct);
				// A transaction passes its own rules when ValidateEntityAsync yields no messages
				// at all.
				var validTransactionRules = !(await _validationHelper.ValidateEntityAsync(ct, EntityType.Transaction, _validationRulesProvider.GetTransactionValidationRules())).Any();
				if (validateCalc && validatePolicyAndCalc != null)
				{
					// A message counts against this transaction only if its EntityId has a value
					// equal to CaseTransactionId: for transaction 12, messages with EntityId null
					// or 7 leave it valid, while one with 12 makes it invalid; an empty message
					// list makes All return true.
					var validPolicyAndCalc = validatePolicyAndCalc.ValidationMessages.All(v =>
					{
						var value = v.EntityId;
						var num = ct.CaseTransactionId;
						return !(value.GetValueOrDefault() == num & value.HasValue);
					});
					transactionInformation.IsValid = validPolicyAndCalc && validTransactionRules;
				}
				else
					transactionInformation.IsValid = validTransactionRules;
				result.Add(transactionInformation);
			}

			// The sort is done in memory after mapping, on TransactionInformation.OrderCode, not
			// in the database query.
			return result.OrderBy(ct => ct.OrderCode).ToList();
		}
	}
}
