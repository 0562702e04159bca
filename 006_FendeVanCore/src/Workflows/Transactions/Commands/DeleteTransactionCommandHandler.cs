/*
 * Deletes one transaction, marks its policy's calculation results as out of date and notifies
 * clients. HandleAsync first finds the transaction and picks the refresh hub informations to
 * attach from its kind. It then removes the transaction and clears the policy flag in one save. If
 * no loan is left on the policy, it also drops the policy's tax-rate transaction. Two
 * notifications follow in order: the removal, then the flag change.
 */
using System.Data.Entity;
using System.Threading.Tasks;
using FendeVan.Core.Infrastructure.Types.Enums;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Models.DatabaseContexts.Factory;
using FendeVan.Core.Workflows.Illustration.Helpers;
using FendeVan.Core.Workflows.Policies.Notifications;
using FendeVan.Core.Workflows.Transactions.Extensions;
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Shared.Infrastructure.Ninject;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Infrastructure.Types.Enums;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.Messages;
using FendeVan.Core.Workflows.Common.Responses;
using ShortBus;
using System.Collections.Generic;
using FendeVan.Core.Workflows.Common.Notifications;
using FendeVan.Core.Workflows.Payments.Commands.Information;
using FendeVan.Core.Workflows.Withdrawals.Commands.Information;

namespace FendeVan.Core.Workflows.Transactions.Commands
{
    [Bind]
    public class DeleteTransactionCommandHandler : IAsyncRequestHandler<DeleteTransactionCommand, CommandResponse>
    {
        private readonly IFendeVanDbContextFactory _dbContextFactory;
        private readonly IMediator _mediator;
        private readonly IFendeVanKernel _fendeVanKernel;

        public DeleteTransactionCommandHandler(IFendeVanDbContextFactory dbContextFactory, IMediator mediator, IFendeVanKernel fendeVanKernel)
        {
            _dbContextFactory = dbContextFactory;
            _mediator = mediator;
            _fendeVanKernel = fendeVanKernel;
        }

        /// <summary>
        /// A missing transaction adds an error message to the response and returns before anything
        /// is saved or sent. Otherwise the response comes back without messages.
        /// </summary>
        [Logging]
        public virtual async Task<CommandResponse> HandleAsync(DeleteTransactionCommand command)
        {
            IFendeVanDbContext dbContext = _dbContextFactory.Get(SchemaName.Common);

            var response = new CommandResponse();

            Transaction transactionToDelete;

            transactionToDelete =
                await dbContext.Transactions
                    .FirstOrDefaultAsync(ct => ct.CaseTransactionId == command.CaseTransactionId);

            if (transactionToDelete == null)
            {
                response.Messages.Add(new Message("ErrorDeletingCaseTransaction", MessageSeverity.Error, "CaseTransactionNotFound"));
                return response;
            }

            // A transaction can add both entries if it is a withdrawal or loan and also a payment
            // deposit. With neither, the list goes out empty.
            var hubInformations = new List<object>();
            if (transactionToDelete.IsWithdrawal() || transactionToDelete.IsLoan())
            {
                hubInformations.Add(new RefreshWithdrawalsHubInformation());
            }

            if (transactionToDelete.IsPaymentDeposit())
            {
                hubInformations.Add(new RefreshPaymentsHubInformation());
            }

            // The policy id is read through the navigation before the transaction is removed.
            int policyId = transactionToDelete.Policy.PolicyId;
            Policy policyEntity =
                await dbContext.Policies
                    .FirstOrDefaultAsync(a => a.PolicyId == policyId);

            dbContext.Transactions.Remove(transactionToDelete);

            // The helper returns the policy used from here on, and its flag is later echoed in the
            // notification. Setting it before the save puts the removal and the flag change in the
            // same SaveChangesAsync.
            policyEntity = await SetCalcResultsAreUpToDate(policyEntity, false, dbContext);

            await dbContext.SaveChangesAsync();

            // Runs after the save so the database query no longer counts the deleted row. Example:
            // deleting the policy's only loan makes AnyAsync false, so the first TaxRate
            // transaction for the policy is removed and saved separately; if a loan remains, the
            // tax rate stays.
            if (!await
                dbContext.Transactions.AnyAsync(
                    ct => ct.TransactionType == TransactionType.Loan && ct.PolicyId == policyId))
            {
                Transaction taxRateTransaction =
                await dbContext.Transactions
                    .FirstOrDefaultAsync(ct => ct.TransactionType == TransactionType.TaxRate && ct.PolicyId == policyId);
                if (taxRateTransaction != null)
                {
                    dbContext.Transactions.Remove(taxRateTransaction);
                    await dbContext.SaveChangesAsync();
                }
            }

            // notifications
            await _mediator.NotifyAsync(new EntityAddedOrRemovedNotification
            {
                EntityType = EntityType.Transaction,
                PortfolioId = policyEntity.PortfolioId,
                PolicyId = policyId,
                ConnectionId = command.ConnectionId,
                EntityId = command.CaseTransactionId,
                EntityAddRemoveType = EntityAddRemoveType.Removed,
                HubInformationList = hubInformations
            });

            await _mediator.NotifyAsync(new PolicyFieldChangedNotification
            {
                EntityId = policyId,
                FieldName = "CalcResultsAreUpToDate",
                FieldValue = policyEntity.CalcResultsAreUpToDate,
                ConnectionId = command.ConnectionId,
                Policy = policyEntity,
                ActionType = CommandActionType.Update
            });

            return response;
        }

        /// <summary>
        /// Resolves the helper from the kernel on each call and hands back the policy it returns.
        /// </summary>
        private async Task<Policy> SetCalcResultsAreUpToDate(Policy policy, bool calcResultsAreUpToDate, IFendeVanDbContext dbContext)
        {
            return await
                _fendeVanKernel.Get<ICalcResultsAreUpToDateHelper>()
                    .SetCalcResultsAreUpToDateAsync(policy, calcResultsAreUpToDate, dbContext);
        }
    }
}
