/*
 * Deletes every case transaction that belongs to one annuity, coverage or policy, picked by the
 * command's TransactionParent, and then reruns the illustration for the policy if RunCalc is set.
 * Each delete path gets a Common schema context, loads the parent entity and its transactions,
 * marks them removed and saves once. Only when ConnectionId is set does a path start its mediator
 * notifications. It collects their tasks in one shared list and awaits them together. The
 * overloaded Notify helpers never await anything themselves: each builds one notification from the
 * command and the loaded entity, starts it and adds the task to the list.
 */
#region

using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Core.Infrastructure.Types.Enums;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.CheckList.Notifications;
using FendeVan.Core.Workflows.Common.Notifications;
using FendeVan.Core.Workflows.Common.Responses;
using FendeVan.Core.Workflows.Illustration.Commands;
using FendeVan.Core.Workflows.Policies.Notifications;
using ShortBus;

#endregion

namespace FendeVan.Core.Workflows.CaseTransactions.Commands {
    public class DeleteAllCaseTransactionsCommandHandler
        : IAsyncRequestHandler<DeleteAllCaseTransactionsCommand, CommandResponse> {
            private readonly IFendeVanDbContextFactory _dbContextFactory;
            private readonly IMediator _mediator;

            public DeleteAllCaseTransactionsCommandHandler(IFendeVanDbContextFactory dbContextFactory,
                IMediator mediator) {

                _dbContextFactory = dbContextFactory;
                _mediator = mediator;
            }

            [Logging]
            public virtual async Task<CommandResponse> HandleAsync(DeleteAllCaseTransactionsCommand command) {
                var commandResponse = new CommandResponse();

                // There is no default case, so a TransactionParent value not listed here deletes
                // nothing and sends no notification, but RunCalc below is still honoured.
                switch (command.TransactionParent)
                {
                    case CaseTransactionParent.AnnuityCaseTemplate:
                        await DeleteCaseTransactionByAnnuity(command);
                        break;
                    case CaseTransactionParent.CoverageCaseTemplate:
                        await DeleteCaseTransactionByCoverage(command);
                        break;
                    case CaseTransactionParent.PolicyCaseTemplate:
                        await DeleteCaseTransactionByPolicy(command);
                        break;
                }


                // This runs only after the chosen delete path has saved and awaited its
                // notifications. It always uses command.PolicyId, so callers deleting by coverage
                // or annuity must set PolicyId as well.
                if (command.RunCalc)
                {
                    await _mediator.RequestAsync(new RunIllustrationCommand
                    {
                        PolicyId = command.PolicyId
                    });
                }

                // No path in this handler adds messages, so the response is always empty.
                return commandResponse;
            }

            private async Task DeleteCaseTransactionByPolicy(DeleteAllCaseTransactionsCommand command)
            {
                var dbContext = _dbContextFactory.Get(SchemaName.Common);

                // The policy is loaded before the delete and is used only to fill the
                // notifications below.
                var policy = await dbContext.Policies.FirstOrDefaultAsync(p => p.PolicyId == command.PolicyId);

                // ToList materialises the matches first, so the loop does not remove rows from a
                // query that is still being enumerated. Remove only marks each row, and the single
                // SaveChangesAsync issues all the deletes. With zero matches the save has nothing
                // to do, but notifications still go out.
                var caseTransactionsToRemove =
                    dbContext.CaseTransactions.Where(ct => ct.PolicyId == command.PolicyId).ToList();

                foreach (var caseTransaction in caseTransactionsToRemove)
                {
                    dbContext.CaseTransactions.Remove(caseTransaction);
                }

                await dbContext.SaveChangesAsync();

                // A null ConnectionId means the rows are deleted without telling any client.
                if (command.ConnectionId != null)
                {
                    // Each helper starts its notification right away, so these run concurrently.
                    // The order in which they are added does not fix the order in which they
                    // finish.
                    var tasks = new List<Task>();
                    NotifyPolicyFieldChanged(tasks, command, policy);
                    NotifyAddEvent(tasks, command, policy);
                    NotifyRemoveTransaction(tasks, command);
                    await Task.WhenAll(tasks);
                }
            }
            private async Task DeleteCaseTransactionByCoverage(DeleteAllCaseTransactionsCommand command)
            {
                var dbContext = _dbContextFactory.Get(SchemaName.Common);

                // The coverage path sends only the field-changed and event notifications, with no
                // checklist or removal notification.
                var coverage = await dbContext.Coverages.FirstOrDefaultAsync(p => p.CoverageId == command.CoverageId);

                var caseTransactionsToRemove =
                    dbContext.CaseTransactions.Where(ct => ct.CoverageId == command.CoverageId).ToList();

                foreach (var caseTransaction in caseTransactionsToRemove)
                {
                    dbContext.CaseTransactions.Remove(caseTransaction);
                }

                await dbContext.SaveChangesAsync();

                if (command.ConnectionId != null)
                {
                    var tasks = new List<Task>();
                    NotifyPolicyFieldChanged(tasks, command, coverage);
                    NotifyAddEvent(tasks, command, coverage);
                    await Task.WhenAll(tasks);
                }
            }
            private async Task DeleteCaseTransactionByAnnuity(DeleteAllCaseTransactionsCommand command)
            {
                var dbContext = _dbContextFactory.Get(SchemaName.Common);

                // The annuity path is the only one that sends all four notifications:
                // field-changed, event, checklist and removal.
                var annuity = await dbContext.Annuities.FirstOrDefaultAsync(p => p.AnnuityId == command.AnnuityId);

                var caseTransactionsToRemove =
                    dbContext.CaseTransactions.Where(ct => ct.AnnuityId == command.AnnuityId).ToList();

                foreach (var caseTransaction in caseTransactionsToRemove)
                {
                    dbContext.CaseTransactions.Remove(caseTransaction);
                }

                await dbContext.SaveChangesAsync();

                if (command.ConnectionId != null) {
                    var tasks = new List<Task>();
                    NotifyPolicyFieldChanged(tasks, command, annuity);
                    NotifyAddEvent(tasks, command, annuity);
                    NotifyCheckList(tasks, command);
                    NotifyRemoveTransaction(tasks, command);
                    await Task.WhenAll(tasks);
                }
}

            /// <summary>
            /// The checklist notification uses command.PolicyId, not an id read from the loaded
            /// annuity.
            /// </summary>
            private void NotifyCheckList(ICollection<Task> tasks, DeleteAllCaseTransactionsCommand command) {
                var checkListTask = _mediator.NotifyAsync(new CheckListNotification {
                    ConnectionId = command.ConnectionId,
                    PolicyId = command.PolicyId,
                    ActionType = CommandActionType.Trigger
                });
                tasks.Add(checkListTask);
            }

            /// <summary>
            /// The portfolio comes through the annuity's Policy navigation property, and the policy
            /// id comes from the annuity's own PolicyId.
            /// </summary>
            private void NotifyAddEvent(ICollection<Task> tasks, DeleteAllCaseTransactionsCommand command, Annuity annuityEntity) {
                var eventTask = _mediator.NotifyAsync(new EventNotification {
                    PortfolioId = annuityEntity.Policy.PortfolioId,
                    PolicyId = annuityEntity.PolicyId,
                    ConnectionId = command.ConnectionId,
                    Entity = annuityEntity,
                    ActionType = CommandActionType.Normal,
                    EventType = EventType.DeleteAllCaseTransactions
                });

                tasks.Add(eventTask);
            }

            /// <summary>
            /// For a policy parent, the policy itself supplies both the portfolio and policy ids
            /// and is the event's entity.
            /// </summary>
            private void NotifyAddEvent(ICollection<Task> tasks, DeleteAllCaseTransactionsCommand command, Policy policyEntity) {
                var eventTask = _mediator.NotifyAsync(new EventNotification {
                    PortfolioId = policyEntity.PortfolioId,
                    PolicyId = policyEntity.PolicyId,
                    ConnectionId = command.ConnectionId,
                    Entity = policyEntity,
                    ActionType = CommandActionType.Normal,
                    EventType = EventType.DeleteAllCaseTransactions
                });

                tasks.Add(eventTask);
            }

            /// <summary>
            /// This mirrors the annuity overload: the portfolio comes through coverageEntity.Policy
            /// and the entity attached to the event is the coverage.
            /// </summary>
            private void NotifyAddEvent(ICollection<Task> tasks, DeleteAllCaseTransactionsCommand command, Coverage coverageEntity) {
                var eventTask = _mediator.NotifyAsync(new EventNotification {
                    PortfolioId = coverageEntity.Policy.PortfolioId,
                    PolicyId = coverageEntity.PolicyId,
                    ConnectionId = command.ConnectionId,
                    Entity = coverageEntity,
                    ActionType = CommandActionType.Normal,
                    EventType = EventType.DeleteAllCaseTransactions
                });

                tasks.Add(eventTask);
            }

            /// <summary>
            /// This tells the client that CalcResultsAreUpToDate is false, skipping validation.
            /// Only the notification carries false; the handler does not assign that property on
            /// the policy entity.
            /// </summary>
            private void NotifyPolicyFieldChanged(ICollection<Task> tasks, DeleteAllCaseTransactionsCommand command, Annuity annuityEntity) {
                var policyFieldChangedTask = _mediator.NotifyAsync(new PolicyFieldChangedNotification {
                    EntityId = annuityEntity.Policy.PolicyId,
                    FieldName = "CalcResultsAreUpToDate",
                    FieldValue = false,
                    ModelFieldName = "CalcResultsAreUpToDate",
                    ConnectionId = command.ConnectionId,
                    Policy = annuityEntity.Policy,
                    ActionType = CommandActionType.NoValidationRequired
                });

                tasks.Add(policyFieldChangedTask);
            }

            /// <summary>
            /// Same field-changed notification as the annuity overload, but the policy is passed
            /// directly rather than reached through a navigation property.
            /// </summary>
            private void NotifyPolicyFieldChanged(ICollection<Task> tasks, DeleteAllCaseTransactionsCommand command, Policy policyEntity) {
                var policyFieldChangedTask = _mediator.NotifyAsync(new PolicyFieldChangedNotification {
                    EntityId = policyEntity.PolicyId,
                    FieldName = "CalcResultsAreUpToDate",
                    FieldValue = false,
                    ModelFieldName = "CalcResultsAreUpToDate",
                    ConnectionId = command.ConnectionId,
                    Policy = policyEntity,
                    ActionType = CommandActionType.NoValidationRequired
                });

                tasks.Add(policyFieldChangedTask);
            }

            /// <summary>
            /// For a coverage parent, both EntityId and Policy are read through
            /// coverageEntity.Policy.
            /// </summary>
            private void NotifyPolicyFieldChanged(ICollection<Task> tasks, DeleteAllCaseTransactionsCommand command, Coverage coverageEntity) {
                var policyFieldChangedTask = _mediator.NotifyAsync(new PolicyFieldChangedNotification {
                    EntityId = coverageEntity.Policy.PolicyId,
                    FieldName = "CalcResultsAreUpToDate",
                    FieldValue = false,
                    ModelFieldName = "CalcResultsAreUpToDate",
                    ConnectionId = command.ConnectionId,
                    Policy = coverageEntity.Policy,
                    ActionType = CommandActionType.NoValidationRequired
                });

                tasks.Add(policyFieldChangedTask);
            }

            /// <summary>
            /// This reports the removal of case transactions as a type, with no EntityId, because a
            /// whole set was deleted. It always sends an empty adjustment message list and the
            /// Trigger action type.
            /// </summary>
            private void NotifyRemoveTransaction(ICollection<Task> tasks, DeleteAllCaseTransactionsCommand command) {
                var entityAddedTask = _mediator.NotifyAsync(new EntityAddedOrRemovedNotification {
                    PolicyId = command.PolicyId,
                    ConnectionId = command.ConnectionId,
                    ActionType = CommandActionType.Trigger,
                    AdjustmentMessages = new List<Validation.Common.ValidationMessage>(),
                    EntityAddRemoveType = EntityAddRemoveType.Removed,
                    EntityType = EntityType.CaseTransaction,
                });
                tasks.Add(entityAddedTask);

            }
        }
}
