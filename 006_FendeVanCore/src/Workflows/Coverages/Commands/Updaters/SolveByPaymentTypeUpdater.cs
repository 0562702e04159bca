/*
 * Handles the SolveByPaymentType field by resetting the premium-amount type on one of the
 * coverage's transactions. It loads the coverage's transactions through a fresh context from the
 * factory and maps each one to TransactionInformation with a validity flag. It orders them by
 * OrderCode and sends an UpdateTransactionTransactionTypesResetAmountCommand through the mediator
 * for the first. The passed-in dbContext and the transactions already loaded on the coverage are
 * not used.
 */
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;

using AutoMapper;

using FendeVan.Core.Engines.Validation.Helpers;
using FendeVan.Core.Engines.Validation.Rules;
using FendeVan.Core.Infrastructure.Types.Enums;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts.Factory;
using FendeVan.Core.Workflows.Coverages.Commands.Information;
using FendeVan.Core.Workflows.Transactions.Commands;
using FendeVan.Core.Workflows.Transactions.Common;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using Z.EntityFramework.Plus;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Models.Constants;
using ShortBus;
using FendeVan.Core.Workflows.Common.Responses;
using System;
using FendeVan.Shared.Infrastructure.Extensions;

namespace FendeVan.Core.Workflows.Coverages.Commands.Updaters
{
	[Bind("SolveByPaymentType")]	
	public class SolveByPaymentTypeUpdater : ICoverageFieldUpdater
	{
		private readonly IFendeVanDbContextFactory _dbContextFactory;
		private readonly IMediator _mediator;
		private readonly IValidationHelper _validationHelper;
		private readonly IValidationRulesProvider _validationRulesProvider;

		public SolveByPaymentTypeUpdater(IFendeVanDbContextFactory dbContextFactory, IMediator mediator, 
			IValidationHelper validationHelper, IValidationRulesProvider validationRulesProvider)
		{
			_dbContextFactory = dbContextFactory;
			_mediator = mediator;
			_validationHelper = validationHelper;
			_validationRulesProvider = validationRulesProvider;
		}

		public async Task<CoverageUpdaterInformation> Update(UpdateCoverageCommand command, Coverage coverageToUpdate, 
			IFendeVanDbContext dbContext)
		{
			// The query reads stored transactions through a separate context, so rows added but
			// not yet saved in the caller's context are not seen.
			var coverageTransactions = await GetTransactionInformationList(coverageToUpdate.CoverageId);
			// First() throws when the list is empty, and after ordering it picks the transaction
			// with the lowest OrderCode. The returned CommandResponse is discarded, so this
			// method's result does not depend on it.
			await _mediator.RequestAsync<CommandResponse>(new UpdateTransactionTransactionTypesResetAmountCommand
			{
				CaseTransactionId = coverageTransactions.First().CaseTransactionId,
				TransactionType = TransactionType.PremiumAmount,
				SubType = GetValue(command.FieldValue),
				TertiaryType = null
			});

			return new CoverageUpdaterInformation();
		}

		/// <summary>
		/// Validates the transactions one at a time against the transaction rules. IsValid is true
		/// only when validation returns no errors, and the list is then sorted in ascending
		/// OrderCode order.
		/// </summary>
		private async Task<List<TransactionInformation>> GetTransactionInformationList(int coverageId)
		{
			var transactions = await _dbContextFactory.Get()
				.Transactions.Where(ct => ct.CoverageId == coverageId).ToListAsync();
			var result = new List<TransactionInformation>();

			foreach(var transaction in transactions)
			{
				var transactionInformation = Mapper.Map<Transaction, TransactionInformation>(transaction);
				var validationErrors = await _validationHelper.ValidateEntityAsync(transaction, EntityType.Transaction, _validationRulesProvider.GetTransactionValidationRules());
				var isValid = validationErrors.Any() == false;
				transactionInformation.IsValid = isValid;
				result.Add(transactionInformation);
			}
			
			return result.OrderBy(ct => ct.OrderCode).ToList();
		}

		/// <summary>
		/// "1" maps to MaximumPremium, "2" maps to MinimumPremiumFace, and any other value maps to
		/// null, which is then sent as the sub type.
		/// </summary>
		private TransactionSubType? GetValue(string fieldValue)
		{
			switch(fieldValue)
			{
				case "1": return TransactionSubType.MaximumPremium;
				case "2": return TransactionSubType.MinimumPremiumFace;
			}
			
			return null;
		}
	}
}
