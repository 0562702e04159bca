/*
 * Deletes one annuity along with its case transactions and insured links, then marks the owning
 * policy's calculation results as stale and broadcasts both changes. The handler first loads only
 * the annuity's transactions and policy. It asks the mediator to delete the transactions and goes
 * on to the database deletes only when that step reported no error. The deletes are batch deletes
 * issued straight to the database, followed by a save for the policy change. Two notifications
 * then tell listeners that the annuity is gone and that the policy flag changed.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Core.Infrastructure.Types.Enums;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Models.DatabaseContexts.Factory;
using FendeVan.Core.Workflows.Common.Notifications;
using FendeVan.Core.Workflows.Illustration.Helpers;
using FendeVan.Core.Workflows.Transactions.Commands;
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Shared.Infrastructure.Ninject;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Infrastructure.Types.Enums;
using FendeVan.Core.Models.Messages;
using FendeVan.Core.Workflows.Common.Responses;
using Z.EntityFramework.Plus;
using ShortBus;

namespace FendeVan.Core.Workflows.Annuities.Commands
{
	[Bind]
	public class DeleteAnnuityCommandHandler : IAsyncRequestHandler<DeleteAnnuityCommand, CommandResponse>
	{
		private readonly IFendeVanDbContextFactory _dbContextFactory;
		private readonly IMediator _mediator;
		private readonly IFendeVanKernel _fendeVanKernel;

		public DeleteAnnuityCommandHandler(
			IFendeVanDbContextFactory dbContextFactory, IMediator mediator, IFendeVanKernel fendeVanKernel)
		{
			_dbContextFactory = dbContextFactory;
			_mediator = mediator;
			_fendeVanKernel = fendeVanKernel;
		}

		[Logging]
		public virtual async Task<CommandResponse> HandleAsync(DeleteAnnuityCommand command)
		{
			var commandResponse = new CommandResponse();

			var dbContext = _dbContextFactory.Get();

			// Projects only the navigation data needed later. A missing annuity gives null, and
			// the handler then returns an empty response with no messages.
			var annuity = await dbContext.Annuities.Where(a => a.AnnuityId == command.AnnuityId).Select(a => new { a.Transactions, a.Policy }).FirstOrDefaultAsync();
			if (annuity != null)
			{
				//Remove case transactions for Annuity
				if (annuity.Transactions.Any())
				{
					var transactionIdList = annuity.Transactions.Select(ct => ct.CaseTransactionId).ToList();
					// Transaction removal is handed to its own command. A failure there is
					// reported as an error message rather than an exception, and that message
					// blocks the deletion below.
					var responseDeleteCaseTransaction = await _mediator.RequestAsync(new DeleteTransactionsCommand { TransactionIdList = transactionIdList });
					if (responseDeleteCaseTransaction.HasException())
					{
						commandResponse.Messages.Add(new Message("ErrorDeletingCaseTransactions", MessageSeverity.Error));
					}
				}

				if (!commandResponse.Messages.ContainsMessageSeverity(MessageSeverity.Error))
				{
					// Runs before the deletes and returns the updated policy, whose PolicyId,
					// PortfolioId and flag value feed both notifications.
					var policy = await SetCalcResultsAreUpToDate(annuity.Policy, false, dbContext);

					// Delete annuity and insureds related to annuity
					await (from ia in dbContext.InsuredAnnuities where ia.AnnuityId == command.AnnuityId select ia).DeleteAsync();
					await (from a in dbContext.Annuities where a.AnnuityId == command.AnnuityId select a).DeleteAsync();
					await dbContext.SaveChangesAsync(false);
					await _mediator.NotifyAsync(new EntityAddedOrRemovedNotification { EntityType = EntityType.Annuity, ConnectionId = command.ConnectionId, PortfolioId = policy.PortfolioId,
						ActionType = command.ActionType, EntityId = command.AnnuityId, EntityAddRemoveType = EntityAddRemoveType.Removed, AdjustmentMessages = new List<Workflows.Validation.Common.ValidationMessage>(), PolicyId = policy.PolicyId });
					await _mediator.NotifyAsync(new Policies.Notifications.PolicyFieldChangedNotification
					{
						EntityId = annuity.Policy.PolicyId, FieldName = "CalcResultsAreUpToDate", FieldValue = policy.CalcResultsAreUpToDate, ConnectionId = command.ConnectionId,
						Policy = policy, ActionType = CommandActionType.Update
					});
				}
			}

			return commandResponse;
		}

		private async Task<Models.Policy> SetCalcResultsAreUpToDate(Models.Policy policy,
			bool calcResultsAreUpToDate, IFendeVanDbContext dbContext)
		{
			var calcResultsAreUpToDateHelper = _fendeVanKernel.Get<ICalcResultsAreUpToDateHelper>();
			return await calcResultsAreUpToDateHelper.SetCalcResultsAreUpToDateAsync(policy, calcResultsAreUpToDate, dbContext);
		}
	}
}
