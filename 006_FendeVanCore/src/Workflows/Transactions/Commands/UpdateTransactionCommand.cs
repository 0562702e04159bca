/*
 * Applies one field edited in the UI to a stored transaction and then tells listeners about the
 * change. The handler loads the transaction by EntityId and asks the kernel for an
 * ITransactionFieldUpdater registered under FieldName. If one exists, it changes the entity and
 * fills a TransactionUpdaterInformation, and the adjustment helper then adjusts the owning policy
 * with the rules that object collected. Otherwise the value is copied by reflection from
 * command.Transaction. In both cases the policy's CalcResultsAreUpToDate is set to false,
 * everything is saved once, and the policy and transaction notifications follow. A payment field
 * notification is added when the updater reports that it adjusted the value.
 */
using FendeVan.Core.Engines.Adjustment.Helpers;
using FendeVan.Core.Infrastructure.Helpers;
using FendeVan.Core.Infrastructure.Types.Enums;
using FendeVan.Core.Models;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Models.DatabaseContexts.Factory;
using FendeVan.Core.Workflows.Common.Commands;
using FendeVan.Core.Workflows.Illustration.Helpers;
using FendeVan.Core.Workflows.Payments.Notifications;
using FendeVan.Core.Workflows.Policies.Notifications;
using FendeVan.Core.Workflows.Policies.Queries;
using FendeVan.Core.Workflows.Transactions.Commands.Information;
using FendeVan.Core.Workflows.Transactions.Commands.Updaters;
using FendeVan.Core.Workflows.Transactions.Notifications;
using FendeVan.Core.Workflows.Withdrawals.Commands.Information;
using FendeVan.Shared.Infrastructure.Ninject;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Core.Infrastructure.Types.Enums;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Workflows.Common.Responses;
using ShortBus;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;

namespace FendeVan.Core.Workflows.Transactions.Commands
{
    /// <summary>
    /// ModelFieldName and Transaction are read only on the reflection path. EntityId, FieldName,
    /// FieldValue, ConnectionId and ActionType, used by the handler, come from the base command.
    /// </summary>
    public class UpdateTransactionCommand : IllustrationBaseUpdateCommand, IAsyncRequest<CommandResponse>
    {
        /// <summary>
        /// Gets or sets the model field name (this will is the column name in the database table).
        /// </summary>
        /// <value>
        /// The name of the model field.
        /// </value>
        public string ModelFieldName { get; set; }

        /// <summary>
        /// Gets or sets the transaction.
        /// </summary>
        /// <value>
        /// The transaction.
        /// </value>
        public Transaction Transaction { get; set; }
    }

    /// <summary>
    /// Handles the update transaction request.
    /// </summary>
    [Bind]
    public class UpdateTransactionCommandHandler : IAsyncRequestHandler<UpdateTransactionCommand, CommandResponse>
    {
        private readonly IFendeVanDbContextFactory _dbContextFactory;
        private readonly IMediator _mediator;
        private readonly IFendeVanKernel _fendeVanKernel;
        private readonly IAdjustmentHelper _adjustmentHelper;

        public UpdateTransactionCommandHandler(
            IFendeVanDbContextFactory dbContextFactory,
            IMediator mediator,
            IFendeVanKernel fendeVanKernel,
            IAdjustmentHelper adjustmentHelper)
        {
            _dbContextFactory = dbContextFactory;
            _mediator = mediator;
            _fendeVanKernel = fendeVanKernel;
            _adjustmentHelper = adjustmentHelper;
        }

        [Logging]
        public async Task<CommandResponse> HandleAsync(UpdateTransactionCommand command)
        {
            // EntityId must name an existing transaction. FirstOrDefaultAsync gives null
            // otherwise, and every later step dereferences the result.
            var dbContext = _dbContextFactory.Get();

            // Get the transaction
            var transactionToUpdate =
                await
                    dbContext.Transactions.Where(c => c.CaseTransactionId == command.EntityId).FirstOrDefaultAsync();

            // Starts as a fresh object so the notifications below can read HubInformationList and
            // HasFieldValueBeenAdjusted even when no updater runs.
            var transactionUpdaterInformation = new TransactionUpdaterInformation();
            // The updaters below use names such as "Frequency" and "IncreaseMode" in their Bind
            // attributes. A null from TryGet selects the reflection path.
            var transactionUpdater = _fendeVanKernel.TryGet<ITransactionFieldUpdater>(command.FieldName);
            if (transactionUpdater != null)
            {
                // The updater works on the same tracked entity and context as this handler, so its
                // changes are written by the save below. The object it returns replaces the local
                // one.
                transactionUpdaterInformation = await transactionUpdater.Update(command, transactionToUpdate, dbContext, transactionUpdaterInformation);

                // Policy adjustment happens only on the updater path, using the rule set the
                // updater gathered.
                await _adjustmentHelper.AdjustEntityAsync(transactionToUpdate.Policy, EntityType.Policy, transactionUpdaterInformation.NotificationRuleSet.ToArray());
            }
            // there might be cases where we just need to update the model. (Type of Contract).
            else
            {
                // ModelFieldName must be a public property of Transaction; GetProperty gives null
                // for an unknown name and GetValue then throws. For example, "Frequency" reads
                // command.Transaction.Frequency.
                var fieldValue = command.Transaction.GetType().GetProperty(command.ModelFieldName).GetValue(command.Transaction, null);
                // Writing CurrentValue through the entry marks that property modified, so
                // SaveChangesAsync updates that column.
                dbContext.Entry(transactionToUpdate).Property(command.ModelFieldName).CurrentValue = fieldValue;
            }

            // Whenever the user enters a value that needs to be saved the CalcResultsAreUpToDate needs to be computed
            transactionToUpdate.Policy = await SetCalcResultsAreUpToDateAsync(transactionToUpdate.Policy, false, dbContext);

            // Save the changes to the database
            await dbContext.SaveChangesAsync();

            // Send the results to update the UI's CalcResultsAreUpToDate.
            await _mediator.NotifyAsync(new PolicyFieldChangedNotification
            {
                EntityId = transactionToUpdate.Policy.PolicyId,
                FieldName = "CalcResultsAreUpToDate",
                FieldValue = transactionToUpdate.Policy.CalcResultsAreUpToDate,
                ConnectionId = command.ConnectionId,
                Policy = transactionToUpdate.Policy,
                ActionType = CommandActionType.Edit
            });

            // NOTE: The policy updated handler will handle loading the policy in the UI
            // Send the result of the command back to the UI
            await _mediator.NotifyAsync(new TransactionFieldChangedNotification
            {
                ActionType = command.ActionType,
                EntityId = command.EntityId,
                FieldName = command.FieldName,
                FieldValue = command.FieldValue,
                ConnectionId = command.ConnectionId,
                Transaction = transactionToUpdate,
                PolicyId = command.PolicyId,
                AdjustmentMessages = new List<Validation.Common.ValidationMessage>(),
                HubInformationList = transactionUpdaterInformation.HubInformationList
            });

            // Only an updater can report an adjusted value. The notification then sends the
            // updater's FieldValue, not the value the user entered.
            if (transactionUpdaterInformation.HasFieldValueBeenAdjusted)
            {
                await _mediator.NotifyAsync(new UpdatePaymentFieldNotification
                {
                    ConnectionId = command.ConnectionId,
                    PolicyId = command.PolicyId,
                    EntityId = command.EntityId,
                    FieldName = command.FieldName,
                    FieldValue = transactionUpdaterInformation.FieldValue,
                    CaseTransactionId = transactionToUpdate.CaseTransactionId
                });
            }

            // Callers learn of the outcome through the notifications above; the response itself is
            // empty.
            return new CommandResponse();
        }

        /// <summary>
        /// Passing false marks the policy's results as stale after any edit. The policy the helper
        /// returns is reassigned to the transaction's Policy before saving.
        /// </summary>
        private async Task<Policy> SetCalcResultsAreUpToDateAsync(Policy policy, bool calcResultsAreUpToDate, IFendeVanDbContext dbContext)
        {
            // The helper is resolved from the kernel on each call, not injected through the
            // constructor.
            var calcResultsAreUpToDateHelper = _fendeVanKernel.Get<ICalcResultsAreUpToDateHelper>();
            return await calcResultsAreUpToDateHelper.SetCalcResultsAreUpToDateAsync(policy, calcResultsAreUpToDate, dbContext);
        }
    }
}
