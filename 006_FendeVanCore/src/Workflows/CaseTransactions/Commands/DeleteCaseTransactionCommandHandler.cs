/*
 * Deletes one case transaction by id, marks its policy's calculation results as out of date and
 * saves both changes together. If the policy then has no Loan transactions left, it also removes
 * one TaxInterestRate transaction. An unknown id returns an error message, with no changes and no
 * notifications. After a successful delete, the handler sends removal, field-changed and checklist
 * notifications one after another, whatever ConnectionId holds.
 */
using System.Linq;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Models.Messages;
using FendeVan.Core.Workflows.Common.Notifications;
using FendeVan.Core.Workflows.Common.Responses;
using FendeVan.Core.Workflows.Policies.Notifications;
using ShortBus;
using System.Data.Entity;
using System.Threading.Tasks;
using Common.Logging;
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Core.Infrastructure.Types.Enums;
using FendeVan.Core.Workflows.CheckList.Notifications;

namespace FendeVan.Core.Workflows.CaseTransactions.Commands
{
    public class DeleteCaseTransactionCommandHandler : IAsyncRequestHandler<DeleteCaseTransactionCommand, CommandResponse>
    {
        private readonly IFendeVanDbContextFactory _dbContextFactory;
        private readonly IMediator _mediator;
        private readonly ILog _log = LogManager.GetCurrentClassLogger();

        public DeleteCaseTransactionCommandHandler(
            IFendeVanDbContextFactory dbContextFactory,
            IMediator mediator)
        {

            _dbContextFactory = dbContextFactory;
            _mediator = mediator;
        }

        [Logging]
        public virtual async Task<CommandResponse> HandleAsync(DeleteCaseTransactionCommand command)
        {
            var dbContext = _dbContextFactory.Get(SchemaName.Common);
            var commandResponse = new CommandResponse();
            var caseTransactionToDelete = await dbContext.CaseTransactions.FirstOrDefaultAsync(ct => ct.CaseTransactionId == command.CaseTransactionId);
            // A missing row is reported in the response instead of throwing; nothing is removed or
            // notified.
            if (caseTransactionToDelete == null)
            {
                commandResponse.Messages.Add(new Message("ErrorDeletingCaseTransaction", MessageSeverity.Error, "CaseTransactionNotFound"));
                return commandResponse;
            }
            // The policy id is read through the transaction's Policy navigation property before
            // the row is removed.
            var policyId = caseTransactionToDelete.Policy.PolicyId;

            // The policy is loaded so the context tracks it, which lets the flag change below be
            // saved with the delete.
            var policyEntity = await dbContext.Policies.FirstOrDefaultAsync(a => a.PolicyId == policyId);

            // The removal and the CalcResultsAreUpToDate flag are saved together in one
            // SaveChangesAsync.
            dbContext.CaseTransactions.Remove(caseTransactionToDelete);
            policyEntity.CalcResultsAreUpToDate = false;
            await dbContext.SaveChangesAsync();

            // This check runs after the first save, so the deleted row no longer counts. For
            // example, if it was the policy's only Loan, hasLoans is false and the TaxInterestRate
            // row is looked up.
            var hasLoans = await dbContext.CaseTransactions.AnyAsync(ct => ct.TransactionType == CaseTransactionType.Loan && ct.PolicyId == policyId);
            if (!hasLoans)
            {
                // FirstOrDefaultAsync removes at most one TaxInterestRate row. If several exist,
                // only the first found is deleted.
                var deleteLoanInterestRate = await dbContext.CaseTransactions.FirstOrDefaultAsync(ct => ct.TransactionType == CaseTransactionType.TaxInterestRate && ct.PolicyId == policyId);
                if (deleteLoanInterestRate != null)
                {
                    dbContext.CaseTransactions.Remove(deleteLoanInterestRate);
                    await dbContext.SaveChangesAsync();
                }
            }
            
            // EntityId is the id of the row just deleted. These three notifications are awaited in
            // sequence, in this order.
            await _mediator.NotifyAsync(new EntityAddedOrRemovedNotification
            {
                EntityType = EntityType.CaseTransaction,
                PortfolioId = policyEntity.PortfolioId,
                PolicyId = policyId, 
                ConnectionId = command.ConnectionId,
                EntityId = command.CaseTransactionId,
                EntityAddRemoveType = EntityAddRemoveType.Removed
            });

            // FieldValue is read back from the entity, which is false after the assignment above.
            await _mediator.NotifyAsync(new PolicyFieldChangedNotification
            {
                EntityId = policyId,
                FieldName = "CalcResultsAreUpToDate",
                FieldValue = policyEntity.CalcResultsAreUpToDate, 
                ModelFieldName = "CalcResultsAreUpToDate",
                ConnectionId = command.ConnectionId,
                Policy = policyEntity,
                ActionType = CommandActionType.NoValidationRequired
            });

            await _mediator.NotifyAsync(new CheckListNotification
            {
                ConnectionId = command.ConnectionId,
                PolicyId = policyId,
                ActionType = CommandActionType.Trigger
            });

            // A successful delete returns a response with no messages.
            return commandResponse;
        }
    }
}
