/*
 * Deletes every transaction under one policy, coverage or annuity, picked by the command's
 * TransactionParent, and can then rerun the illustration calculation for the policy. HandleAsync
 * hands off to one of three private delete methods. Each loads its parent entity, removes the
 * matching transactions and saves once. Only when the command carries a ConnectionId does it then
 * start its mediator notifications together and wait for all of them. The Notify overloads build
 * each message from the loaded entity and add the started task to a shared list; when RunCalc is
 * set, the illustration runs after the deletion and an optional post-calc helper adjusts and
 * notifies.
 */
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
using FendeVan.Core.Workflows.Illustration.Commands;
using FendeVan.Core.Workflows.Illustration.Commands.Helpers;
using FendeVan.Core.Workflows.Policies.Helpers;
using FendeVan.Core.Workflows.Policies.Notifications;
using FendeVan.Core.Workflows.Validation.Common;
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Shared.Infrastructure.Ninject;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Workflows.Common.Responses;
using ShortBus;

namespace FendeVan.Core.Workflows.Transactions.Commands
{
    /// <summary>
    /// Bound for injection through the Bind attribute. Helpers are resolved from the kernel when
    /// needed, not passed to the constructor.
    /// </summary>
    [Bind]
    public class DeleteAllTransactionsCommandHandler : IAsyncRequestHandler<DeleteAllTransactionsCommand, CommandResponse>
    {
        /// <summary>
        /// Every context in this class is taken from it for the Common schema.
        /// </summary>
        private readonly IFendeVanDbContextFactory _dbContextFactory;
        /// <summary>
        /// Each NotifyAsync call returns a task that the Notify helpers collect instead of
        /// awaiting.
        /// </summary>
        private readonly IMediator _mediator;
        /// <summary>
        /// Used as a service locator for the illustration runner and the optional post-calc helper.
        /// </summary>
        private readonly IFendeVanKernel _fendeVanKernel;

        public DeleteAllTransactionsCommandHandler(IFendeVanDbContextFactory dbContextFactory, IMediator mediator, IFendeVanKernel fendeVanKernel)
        {
            _dbContextFactory = dbContextFactory;
            _mediator = mediator;
            _fendeVanKernel = fendeVanKernel;
        }

        /// <summary>
        /// Deletion always finishes before the calculation starts, so the illustration sees only
        /// the remaining transactions. A TransactionParent outside the three cases deletes nothing,
        /// but RunCalc is still honoured. No messages are added to the returned response here.
        /// </summary>
        [Logging]
        public virtual async Task<CommandResponse> HandleAsync(DeleteAllTransactionsCommand command)
        {
            var response = new CommandResponse();
            switch (command.TransactionParent)
            {
                case TransactionParent.Annuity:
                    await DeleteTransactionByAnnuity(command);
                    break;
                case TransactionParent.Coverage:
                    await DeleteTransactionByCoverage(command);
                    break;
                case TransactionParent.Policy:
                    await DeleteTransactionByPolicy(command);
                    break;
            }
            // The illustration helper is fetched with Get and must be bound. The post-calc helper
            // uses TryGet and is skipped when no binding exists.
            if (command.RunCalc)
            {
                // run calcs
                await _fendeVanKernel.Get<IRunIllustrationHelper>()
                    .RunAsync(new RunIllustrationCommand {PolicyId = command.PolicyId});
                // This context is handed to the adjustment helper together with the policy id and
                // the connection.
                IFendeVanDbContext dbContext = _dbContextFactory.Get(SchemaName.Common);
                // adjust and notify
                IPolicyPostCalcAdjustmentAndNotificationHelper postCalcAdjustmentAndNotificationHelper = _fendeVanKernel.TryGet<IPolicyPostCalcAdjustmentAndNotificationHelper>();
                if (postCalcAdjustmentAndNotificationHelper != null)
                {
                    await postCalcAdjustmentAndNotificationHelper.AdjustAndNotifyAsync(command.PolicyId, dbContext, command.ConnectionId);
                }
            }
            return response;
        }

        /// <summary>
        /// Tests only PolicyId, so every transaction with that PolicyId is removed, whatever its
        /// other parent ids.
        /// </summary>
        private async Task DeleteTransactionByPolicy(DeleteAllTransactionsCommand command)
        {
            // remove transactions
            IFendeVanDbContext dbContext = _dbContextFactory.Get(SchemaName.Common);
            // Loaded before the deletion so the notifications can report its portfolio and id; the
            // policy itself is not changed.
            Policy policy =
                await dbContext.Policies
                    .FirstOrDefaultAsync(p => p.PolicyId == command.PolicyId);
            // ToList reads all matches first, so the set is not changed while its query is still
            // being read. With no matches nothing is removed, but the notifications still go out.
            foreach (Transaction transaction in dbContext.Transactions.Where(ct => ct.PolicyId == command.PolicyId).ToList())
            {
                dbContext.Transactions.Remove(transaction);
            }
            // A single save commits all the removals together.
            await dbContext.SaveChangesAsync();

            // notify clients
            if (command.ConnectionId != null)
            {
                // Each task starts when it is added and all are awaited together, so they run at
                // the same time; a failure in any of them surfaces from WhenAll.
                var tasks = new List<Task>();

                NotifyPolicyFieldChanged(tasks, command, policy);
                NotifyAddEvent(tasks, command, policy);
                NotifyRemoveTransaction(tasks, command);

                await Task.WhenAll(tasks);
            }
        }

        /// <summary>
        /// Same flow keyed on CoverageId. This branch sends the field-changed and event
        /// notifications but no transaction-removed notification.
        /// </summary>
        private async Task DeleteTransactionByCoverage(DeleteAllTransactionsCommand command)
        {
            // remove transactions
            IFendeVanDbContext dbContext = _dbContextFactory.Get(SchemaName.Common);
            // Its Policy navigation supplies the portfolio and the policy for the notifications.
            Coverage coverage =
                    await dbContext.Coverages
                        .FirstOrDefaultAsync(p => p.CoverageId == command.CoverageId);
            // Read into a list before removal, as in the policy branch.
            foreach (Transaction transaction in dbContext.Transactions.Where(ct => ct.CoverageId == command.CoverageId).ToList())
            {
                dbContext.Transactions.Remove(transaction);
            }
            await dbContext.SaveChangesAsync();

            // notify clients
            if (command.ConnectionId != null)
            {
                var tasks = new List<Task>();

                NotifyPolicyFieldChanged(tasks, command, coverage);
                NotifyAddEvent(tasks, command, coverage);

                await Task.WhenAll(tasks);
            }
        }

        /// <summary>
        /// Same flow keyed on AnnuityId, sending all three notifications. The removal notice uses
        /// command.PolicyId, not the annuity's own policy.
        /// </summary>
        private async Task DeleteTransactionByAnnuity(DeleteAllTransactionsCommand command)
        {
            // remove transactions
            IFendeVanDbContext dbContext = _dbContextFactory.Get(SchemaName.Common);
            Annuity annuity =
                await dbContext.Annuities
                    .FirstOrDefaultAsync(p => p.AnnuityId == command.AnnuityId);
            foreach (Transaction transaction in dbContext.Transactions.Where(ct => ct.AnnuityId == command.AnnuityId).ToList())
            {
                dbContext.Transactions.Remove(transaction);
            }
            await dbContext.SaveChangesAsync();

            // notify clients
            if (command.ConnectionId != null)
            {
                var tasks = new List<Task>();

                NotifyPolicyFieldChanged(tasks, command, annuity);
                NotifyAddEvent(tasks, command, annuity);
                NotifyRemoveTransaction(tasks, command);

                await Task.WhenAll(tasks);
            }
        }

        /// <summary>
        /// Starts a DeleteAllTransactions event that carries the annuity itself. The portfolio is
        /// read through annuity.Policy, so that navigation must be reachable.
        /// </summary>
        private void NotifyAddEvent(ICollection<Task> tasks, DeleteAllTransactionsCommand command, Annuity annuityEntity)
        {
            Task<Response> eventNotificationTask = _mediator.NotifyAsync(new EventNotification
            {
                PortfolioId = annuityEntity.Policy.PortfolioId,
                PolicyId = annuityEntity.PolicyId,
                ConnectionId = command.ConnectionId,
                Entity = annuityEntity,
                ActionType = Core.Infrastructure.Types.Enums.CommandActionType.None,
                EventType = EventType.DeleteAllTransactions
            });
            tasks.Add(eventNotificationTask);
        }

        /// <summary>
        /// Policy overload: the portfolio and the id are read straight from the policy.
        /// </summary>
        private void NotifyAddEvent(ICollection<Task> tasks, DeleteAllTransactionsCommand command, Policy policyEntity)
        {
            Task<Response> eventNotificationTask = _mediator.NotifyAsync(new EventNotification
            {
                PortfolioId = policyEntity.PortfolioId,
                PolicyId = policyEntity.PolicyId,
                ConnectionId = command.ConnectionId,
                Entity = policyEntity,
                ActionType = Core.Infrastructure.Types.Enums.CommandActionType.None,
                EventType = EventType.DeleteAllTransactions
            });
            tasks.Add(eventNotificationTask);
        }

        /// <summary>
        /// Coverage overload: like the annuity one, it reads the portfolio through the coverage's
        /// Policy.
        /// </summary>
        private void NotifyAddEvent(ICollection<Task> tasks, DeleteAllTransactionsCommand command, Coverage coverageEntity)
        {
            Task<Response> eventNotificationTask = _mediator.NotifyAsync(new EventNotification
            {
                PortfolioId = coverageEntity.Policy.PortfolioId,
                PolicyId = coverageEntity.PolicyId,
                ConnectionId = command.ConnectionId,
                Entity = coverageEntity,
                ActionType = Core.Infrastructure.Types.Enums.CommandActionType.None,
                EventType = EventType.DeleteAllTransactions
            });
            tasks.Add(eventNotificationTask);
        }

        /// <summary>
        /// Tells clients that the owning policy's CalcResultsAreUpToDate is now false. This method
        /// only sends the notification; it writes nothing to the database.
        /// </summary>
        private void NotifyPolicyFieldChanged(ICollection<Task> tasks, DeleteAllTransactionsCommand command, Annuity annuityEntity)
        {
            Task<Response> policyUpdatedTask = _mediator.NotifyAsync(new PolicyFieldChangedNotification
            {
                EntityId = annuityEntity.Policy.PolicyId,
                FieldName = "CalcResultsAreUpToDate",
                FieldValue = false,
                ConnectionId = command.ConnectionId,
                Policy = annuityEntity.Policy,
                ActionType = Core.Infrastructure.Types.Enums.CommandActionType.Update
            });
            tasks.Add(policyUpdatedTask);
        }

        /// <summary>
        /// Policy overload: the policy supplies both the id and the payload.
        /// </summary>
        private void NotifyPolicyFieldChanged(ICollection<Task> tasks, DeleteAllTransactionsCommand command, Policy policyEntity)
        {
            Task<Response> policyUpdatedTask = _mediator.NotifyAsync(new PolicyFieldChangedNotification
            {
                EntityId = policyEntity.PolicyId,
                FieldName = "CalcResultsAreUpToDate",
                FieldValue = false,
                ConnectionId = command.ConnectionId,
                Policy = policyEntity,
                ActionType = Core.Infrastructure.Types.Enums.CommandActionType.Update
            });
            tasks.Add(policyUpdatedTask);
        }

        /// <summary>
        /// Coverage overload: reports on the coverage's owning policy.
        /// </summary>
        private void NotifyPolicyFieldChanged(ICollection<Task> tasks, DeleteAllTransactionsCommand command, Coverage coverageEntity)
        {
            Task<Response> policyUpdatedTask = _mediator.NotifyAsync(new PolicyFieldChangedNotification
            {
                EntityId = coverageEntity.Policy.PolicyId,
                FieldName = "CalcResultsAreUpToDate",
                FieldValue = false,
                ConnectionId = command.ConnectionId,
                Policy = coverageEntity.Policy,
                ActionType = Core.Infrastructure.Types.Enums.CommandActionType.Update
            });
            tasks.Add(policyUpdatedTask);
        }

        /// <summary>
        /// Reports transactions removed from command.PolicyId. No entity id is set, so the notice
        /// covers the policy as a whole, and the adjustment message list is sent empty.
        /// </summary>
        private void NotifyRemoveTransaction(ICollection<Task> tasks, DeleteAllTransactionsCommand command)
        {
            Task<Response> entityAddedOrRemovedTask = _mediator.NotifyAsync(new EntityAddedOrRemovedNotification
            {
                PolicyId = command.PolicyId,
                ConnectionId = command.ConnectionId,
                ActionType = Core.Infrastructure.Types.Enums.CommandActionType.Add,
                AdjustmentMessages = new List<ValidationMessage>(),
                EntityAddRemoveType = EntityAddRemoveType.Removed,
                EntityType = EntityType.Transaction
            });
            tasks.Add(entityAddedOrRemovedTask);
        }
    }
}
