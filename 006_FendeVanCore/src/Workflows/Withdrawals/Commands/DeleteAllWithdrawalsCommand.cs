/*
 * Removes each withdrawal transaction from a policy and informs listeners. The handler loads the
 * policy with its transactions through one context and marks each row matching IsWithdrawal for
 * removal. It flags the policy's calculation results as stale and saves both changes in a single
 * SaveChangesAsync. It then raises a transaction-removed notification carrying a withdrawals
 * refresh marker, plus a policy-field-changed notification for the stale flag, and returns an
 * empty response.
 */
using System.Threading.Tasks;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts.Factory;
using FendeVan.Core.Workflows.Common.Notifications;
using FendeVan.Core.Workflows.Policies.Notifications;
using FendeVan.Core.Workflows.Transactions.Extensions;
using FendeVan.Core.Workflows.Transactions.Helpers;
using FendeVan.Core.Workflows.Validation.Common;
using FendeVan.Core.Workflows.Withdrawals.Commands.Information;
using FendeVan.Shared.Infrastructure.Extensions;
using FendeVan.Shared.Infrastructure.Ninject;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Infrastructure.Types.Enums;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Workflows.Common.Responses;
using ShortBus;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Core.Models.DatabaseContexts;
using log4net;
using System;

namespace FendeVan.Core.Workflows.Withdrawals.Commands
{
    public class DeleteAllWithdrawalsCommand : IAsyncRequest<CommandResponse>
    {
        public int PolicyId { get; set; }
        public string ConnectionId { get; set; }
    }

    [Bind]
    public class DeleteAllWithdrawalsCommandHandler : IAsyncRequestHandler<DeleteAllWithdrawalsCommand, CommandResponse>
    {
		private readonly IFendeVanDbContextFactory _dbContextFactory;
		private readonly IMediator _mediator;
		private readonly IFendeVanKernel _fendeVanKernel;

		public DeleteAllWithdrawalsCommandHandler(IFendeVanDbContextFactory dbContextFactory,
            IMediator mediator, IFendeVanKernel fendeVanKernel)
        {
			_dbContextFactory = dbContextFactory;
			_mediator = mediator;
			_fendeVanKernel = fendeVanKernel;
		}

		[Logging]
		public virtual async Task<CommandResponse> HandleAsync(DeleteAllWithdrawalsCommand command)
		{
			var commandResponse = new CommandResponse();
			// The same context must both load and remove the rows, because Entity Framework's
			// Remove works only on entities tracked by that context.
			var dbContext = _dbContextFactory.Get(SchemaName.Quoting);
			var policy = await dbContext.Policies.Include(x => x.Transactions).FirstOrDefaultAsync(p => p.PolicyId == command.PolicyId);

			var withdrawalTransactions = policy.Transactions.Where(ct => ct.IsWithdrawal()).ToList();
			foreach (var transaction in withdrawalTransactions)
			{
				dbContext.Transactions.Remove(transaction);
			}

			// The flag is set even when no withdrawals were found, so the save and both
			// notifications happen on every call.
			policy.CalcResultsAreUpToDate = false;
			await dbContext.SaveChangesAsync();

			// Both notifications are started together: the removal one reports a Save action and
			// the field-change one asks for a Refresh.
			Task.WhenAll(new List<Task>
			{
				NotifyRemoveTransaction(command),
				NotifyPolicyFieldChanged(command, policy)
			});

			return commandResponse;
		}

		/// <summary>
		/// Announces that CalcResultsAreUpToDate is now false and passes the tracked policy entity
		/// along with the field name and value.
		/// </summary>
		private Task NotifyPolicyFieldChanged(DeleteAllWithdrawalsCommand command, Policy policyEntity)
		{
			return _mediator.NotifyAsync(new PolicyFieldChangedNotification
			{
				EntityId = policyEntity.PolicyId,
				FieldName = nameof(Policy.CalcResultsAreUpToDate),
				FieldValue = false,
				ConnectionId = command.ConnectionId,
				Policy = policyEntity,
				ActionType = CommandActionType.Refresh
			});
		}

		/// <summary>
		/// Announces a removed Transaction entity with no adjustment messages. The
		/// RefreshWithdrawalsHubInformation item is created with its properties left at their
		/// defaults.
		/// </summary>
		private Task NotifyRemoveTransaction(DeleteAllWithdrawalsCommand command)
		{
			return _mediator.NotifyAsync(new EntityAddedOrRemovedNotification
			{
				PolicyId = command.PolicyId,
				ConnectionId = command.ConnectionId,
				ActionType = CommandActionType.Save,
				AdjustmentMessages = new List<ValidationMessage>(),
				EntityAddRemoveType = Infrastructure.Types.Enums.EntityAddRemoveType.Removed,
				EntityType = Infrastructure.Types.Enums.EntityType.Transaction,
				HubInformationList = new List<object> {new RefreshWithdrawalsHubInformation()}
			});
		}
	}
}
