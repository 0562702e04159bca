/*
 * Saves one transaction from a SaveTransactionCommand. When IsNew is set it inserts a new row;
 * otherwise it updates the row found by CaseTransactionId. HandleAsync copies the incoming
 * TransactionInformation onto the entity and runs the save-transaction validation rules, stopping
 * with IsValid false if any error is reported. After a successful save it fires either an added or
 * an updated notification, plus a policy-changed notification, and waits for them together. The
 * returned SaveTransactionCommandResponse carries the validity flag, the validation messages and,
 * only after saving, the entity.
 */
using System.Collections.Generic;
using System.Data.Entity;
using System.Threading.Tasks;
using AutoMapper;
using FendeVan.Core.Engines.Validation.Extensions;
using FendeVan.Core.Engines.Validation.Helpers;
using FendeVan.Core.Engines.Validation.Rules;
using FendeVan.Core.Infrastructure.Types.Enums;
using FendeVan.Core.Models;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.Common.Notifications;
using FendeVan.Core.Workflows.Policies.Notifications;
using FendeVan.Core.Workflows.Transactions.Common;
using FendeVan.Core.Workflows.Transactions.Notifications;
using FendeVan.Core.Workflows.Validation.Common;
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Infrastructure.Types.Enums;
using ShortBus;

namespace FendeVan.Core.Workflows.Transactions.Commands
{
    [Bind]
    public class SaveTransactionCommandHandler : IAsyncRequestHandler<SaveTransactionCommand, SaveTransactionCommandResponse>
    {
        private readonly IFendeVanDbContextFactory _dbContextFactory;
        private readonly IValidationRulesProvider _validationRulesProvider;
        private readonly IValidationHelper _validationHelper;
        /// <summary>
        /// Used only to publish the notifications sent after a successful save.
        /// </summary>
        private readonly IMediator _mediator;

        public SaveTransactionCommandHandler(IFendeVanDbContextFactory dbContextFactory, IMediator mediator,
                IValidationRulesProvider validationRulesProvider, IValidationHelper validationHelper)
        {
            _validationRulesProvider = validationRulesProvider;
            _validationHelper = validationHelper;
            _dbContextFactory = dbContextFactory;
            _mediator = mediator;
        }

        [Logging]
        public virtual async Task<SaveTransactionCommandResponse> HandleAsync(SaveTransactionCommand command)
        {
            // IsValid starts true and is lowered only by validation errors; Transaction stays null
            // until the save completes.
            var commandResponse = new SaveTransactionCommandResponse
            {
                IsNew = command.IsNew,
                IsValid = true
            };

            // Check to see if the CaseTransactionId for this transaction already exists in the database.
            var dbContext = _dbContextFactory.Get(Core.Models.Constants.SchemaName.Dbo);

            // For a new transaction this blank instance is what gets mapped, validated and added;
            // for an update it is replaced by the row loaded from the context.
            var transaction = new Transaction();
            if (!commandResponse.IsNew)
            {
                transaction = await dbContext.Transactions
                    .FirstOrDefaultAsync(c => c.CaseTransactionId == command.TransactionInformation.CaseTransactionId);
            }

            // Reached only for an update whose CaseTransactionId has no row; the response goes
            // back with IsValid still true, nothing saved and Transaction null.
            if (transaction == null) return commandResponse;

            SetTransactionValues(command.TransactionInformation, transaction);

            // validate the transaction
            var rules = _validationRulesProvider.GetSaveTransactionValidationRules();

            // Validation runs on the mapped entity before anything is added or saved, so the rules
            // see the incoming values.
            commandResponse.ValidationMessages = await _validationHelper.ValidateEntityAsync(
                transaction, EntityType.Transaction, rules);

            if (commandResponse.ValidationMessages.HasErrors())
            {
                // Returning here skips Add and SaveChangesAsync, so a new entity never enters the
                // context and mapped changes on a loaded row are not saved by this handler.
                commandResponse.IsValid = false;
                return commandResponse;
            }

            if (command.IsNew)
            {
                // An existing row is already in the context from the query above, so only a new
                // entity needs Add.
                dbContext.Transactions.Add(transaction);
            }

            await dbContext.SaveChangesAsync(false);
            // Transaction is set only after the save, and the notify helpers below read it from
            // the response, so they must run after this line.
            commandResponse.Transaction = transaction;

            // notify the add or update
            var tasks = new List<Task>();
            if (command.IsNew)
            {
                NotifyAddEvent(tasks, command, commandResponse);
            }
            else
            {
                NotifyUpdateTransaction(tasks, command, commandResponse);
            }

            NotifyPolicyChanged(tasks, command, commandResponse);

            // The notifications are started without awaiting each one, so they run concurrently;
            // WhenAll waits for all of them and surfaces a failure from any of them.
            await Task.WhenAll(tasks);

            return commandResponse;
        }

        private void SetTransactionValues(TransactionInformation transactionInformation, Transaction transaction)
        {
            // AutoMapper's static Map with a destination writes the mapped properties onto the
            // existing instance instead of creating a new one, which keeps a loaded row the same
            // object the context holds.
            Mapper.Map(transactionInformation, transaction);
        }

        private void NotifyAddEvent(ICollection<Task> tasks, SaveTransactionCommand command, SaveTransactionCommandResponse commandResponse)
        {
            // The IDs come through Transaction.Coverage and Coverage.Policy, so those navigations
            // must be reachable on the saved entity or this throws.
            var taskEntityAdded = _mediator.NotifyAsync(new EntityAddedOrRemovedNotification
            {
                PortfolioId = commandResponse.Transaction.Coverage.Policy.PortfolioId,
                PolicyId = commandResponse.Transaction.Coverage.PolicyId,
                ConnectionId = command.ConnectionId,
                ActionType = CommandActionType.Add,
                AdjustmentMessages = new List<ValidationMessage>(),
                EntityAddRemoveType = EntityAddRemoveType.Added,
                Entity = commandResponse.Transaction,
                EntityType = EntityType.Transaction,
                EntityId = commandResponse.Transaction.CaseTransactionId
            });
            tasks.Add(taskEntityAdded);
        }

        private void NotifyUpdateTransaction(ICollection<Task> tasks, SaveTransactionCommand command, SaveTransactionCommandResponse commandResponse)
        {
            // Sent instead of the added notification when the command is an update; it carries the
            // whole saved transaction.
            var task = _mediator.NotifyAsync(new TransactionUpdatedNotification
            {
                PortfolioId = commandResponse.Transaction.Coverage.Policy.PortfolioId,
                ConnectionId = command.ConnectionId,
                EntityId = commandResponse.Transaction.CaseTransactionId,
                PolicyId = commandResponse.Transaction.Coverage.PolicyId,
                Transaction = commandResponse.Transaction
            });
            tasks.Add(task);
        }


        /// <summary>
        /// Sent for adds and updates alike, reporting the policy's CalcResultsAreUpToDate field as
        /// false.
        /// </summary>
        private void NotifyPolicyChanged(ICollection<Task> tasks, SaveTransactionCommand command, SaveTransactionCommandResponse commandResponse)
        {
            // Notify that the policy has changed so that the client knows to re-retrieve the policy
            var taskPolicyChanged = _mediator.NotifyAsync(new PolicyFieldChangedNotification
            {
                EntityId = commandResponse.Transaction.Coverage.Policy.PolicyId,
                FieldName = "CalcResultsAreUpToDate",
                FieldValue = false,
                ConnectionId = command.ConnectionId,
                Policy = commandResponse.Transaction.Coverage.Policy,
                ActionType = CommandActionType.Update
            });
            tasks.Add(taskPolicyChanged);
        }
    }
}
