/*
 * Makes a policy's lump-sum additional payment exist or not, following the command's
 * IncludeAdditionalPayment flag. HandleAsync finds the policy's first LumpSumPayment transaction.
 * It adds a blank one or removes the found one only when the flag and the current state disagree.
 * After a change, the policy's calc results are marked out of date, SaveChangesAsync commits the
 * pending changes, and two notifications go out together. One reports the added or removed
 * transaction, and the other carries the new CalcResultsAreUpToDate value. When nothing changes,
 * the handler returns at once without saving or notifying.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Core.Infrastructure.Types.Enums;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Models.DatabaseContexts.Factory;
using FendeVan.Core.Workflows.Common.Notifications;
using FendeVan.Core.Workflows.Illustration.Helpers;
using FendeVan.Core.Workflows.Payments.Commands.Information;
using FendeVan.Core.Workflows.Policies.Notifications;
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Shared.Infrastructure.Ninject;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Infrastructure.Types.Enums;
using ShortBus;

namespace FendeVan.Core.Workflows.Payments.Commands
{
    [Bind]
    public class SetAdditionalPaymentCommandHandler :
        IAsyncRequestHandler<SetAdditionalPaymentCommand, SetAdditionalPaymentCommandResponse>
    {
        private readonly IFendeVanDbContextFactory _dbContextFactory;
        private readonly IFendeVanKernel _fendeVanKernel;
        private readonly IMediator _mediator;

        public SetAdditionalPaymentCommandHandler(IFendeVanDbContextFactory dbContextFactory,
            IFendeVanKernel fendeVanKernel, IMediator mediator)
        {
            _dbContextFactory = dbContextFactory;
            _fendeVanKernel = fendeVanKernel;
            _mediator = mediator;
        }

        [Logging]
        public async Task<SetAdditionalPaymentCommandResponse> HandleAsync(SetAdditionalPaymentCommand command)
        {
            var dbContext = _dbContextFactory.Get();

            // Only the first LumpSumPayment is looked at, so any further ones are never removed
            // here.
            var additionalPayment =
                dbContext.Transactions.Where(ct => ct.PolicyId == command.PolicyId)
                    .FirstOrDefault(ct => ct.TransactionType == TransactionType.LumpSumPayment);

            // Stays null when the request asks for the state the policy already has, e.g.
            // including a payment that already exists; the early return below relies on that.
            EntityAddRemoveType? additionalPaymentAddOrRemoveType = null;
            if (command.IncludeAdditionalPayment)
            {
                if (additionalPayment == null)
                {
                    // The new entity is only queued on the context; SaveChangesAsync further down
                    // writes it.
                    CreateAdditionalPayment(command, dbContext);
                    additionalPaymentAddOrRemoveType = EntityAddRemoveType.Added;
                }
            }
            else
            {
                if (additionalPayment != null)
                {
                    RemoveAdditionalPayment(additionalPayment, dbContext);
                    additionalPaymentAddOrRemoveType = EntityAddRemoveType.Removed;
                }
            }

            // No change means no save and no notifications; the response just reports the lookup
            // result.
            if (additionalPaymentAddOrRemoveType == null)
                return new SetAdditionalPaymentCommandResponse
                {
                    AdditionalPayment = additionalPayment
                };

            // The policy is loaded only on the path that changed something, because only that path
            // resets the calc-results flag.
            var policy = await dbContext.Policies.FirstOrDefaultAsync(p => p.PolicyId == command.PolicyId);
            // Any add or remove flags the policy's calc results as not up to date; the returned
            // policy is the one both notifications use.
            policy = await SetCalcResultsAreUpToDateAsync(policy, false, dbContext);
            // Saving before notifying means notification handlers run after the change is
            // committed.
            await dbContext.SaveChangesAsync();

            await SendNotifications(command, additionalPaymentAddOrRemoveType, policy);

            return new SetAdditionalPaymentCommandResponse
            {
                AdditionalPayment = additionalPayment
            };
        }

        private void CreateAdditionalPayment(SetAdditionalPaymentCommand command,
            IFendeVanDbContext dbContext)
        {
            // A placeholder lump sum of amount 0 in year 1 only, with annual frequency and the
            // AdditionalPremium subtype.
            var payment = new Transaction
            {
                PolicyId = command.PolicyId,
                TransactionType = TransactionType.LumpSumPayment,
                SubType = TransactionSubType.AdditionalPremium,
                Frequency = TransactionFrequency.Annually,
                Amount = 0,
                StartYear = 1,
                EndYear = 1
            };

            dbContext.Transactions.Add(payment);
        }

        private void RemoveAdditionalPayment(Transaction payment,
            IFendeVanDbContext dbContext)
        {
            // Remove marks the entity as deleted; the delete happens on the following
            // SaveChangesAsync.
            dbContext.Transactions.Remove(payment);
        }

        private async Task SendNotifications(SetAdditionalPaymentCommand command,
            EntityAddRemoveType? entityAddOrRemoveType, Policy policy)
        {
            // Both notifications are started before either is awaited, so they run at the same
            // time; Task.WhenAll completes when both do and rethrows any failure.
            var notificationTasks = new List<Task>();
            NotifyAdditionalPaymentCreatedOrRemoved(command, entityAddOrRemoveType, notificationTasks);
            NotifyPolicyFieldChanged(command, policy, notificationTasks);
            await Task.WhenAll(notificationTasks);
        }

        private void NotifyAdditionalPaymentCreatedOrRemoved(SetAdditionalPaymentCommand command,
            EntityAddRemoveType? entityAddOrRemoveType, List<Task> notificationTasks)
        {
            // Guards against a null change type; HandleAsync only reaches this point with a value.
            if (!entityAddOrRemoveType.HasValue) return;

            // The ConnectionId of the user who made the change travels with the notification,
            // along with the policy and entity type.
            var notificationTask = _mediator.NotifyAsync(new EntityAddedOrRemovedNotification
            {
                EntityType = EntityType.Transaction,
                PolicyId = command.PolicyId,
                ConnectionId = command.ConnectionId,
                EntityAddRemoveType = entityAddOrRemoveType.Value,
                HubInformationList = new List<object>
                {
                    new RefreshPaymentsHubInformation()
                }
            });
            notificationTasks.Add(notificationTask);
        }

        //This notification is used to inform other users in different clients to get the changes done by current user
        private void NotifyPolicyFieldChanged(SetAdditionalPaymentCommand command, Policy policy,
            List<Task> notificationTasks)
        {
            // Sends the flag value as it stands on the policy returned by the helper, together
            // with that policy.
            var notificationTask = _mediator.NotifyAsync(new PolicyFieldChangedNotification
            {
                EntityId = policy.PolicyId,
                FieldName = "CalcResultsAreUpToDate",
                FieldValue = policy.CalcResultsAreUpToDate,
                ConnectionId = command.ConnectionId,
                Policy = policy,
                ActionType = CommandActionType.Edit
            });
            notificationTasks.Add(notificationTask);
        }

        private async Task<Policy> SetCalcResultsAreUpToDateAsync(Policy policy, bool calcResultsAreUpToDate,
            IFendeVanDbContext dbContext)
        {
            // Delegates to ICalcResultsAreUpToDateHelper and passes this handler's own context.
            return
                await _fendeVanKernel.Get<ICalcResultsAreUpToDateHelper>()
                    .SetCalcResultsAreUpToDateAsync(policy, calcResultsAreUpToDate, dbContext);
        }
    }
}
