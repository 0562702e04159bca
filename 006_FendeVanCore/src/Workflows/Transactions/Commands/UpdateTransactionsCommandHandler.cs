/*
 * Applies one field change to a policy's transactions, marks the policy's calculation results as
 * out of date, saves and notifies clients. The updater is looked up as a binding named after
 * FieldName. It works on the same context that is saved afterwards and fills a shared
 * TransactionUpdaterInformation. That object's hub information list travels with the final
 * notification.
 */
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Core.Infrastructure.Types.Enums;
using FendeVan.Core.Models;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Models.DatabaseContexts.Factory;
using FendeVan.Core.Workflows.Illustration.Helpers;
using FendeVan.Core.Workflows.Policies.Notifications;
using FendeVan.Core.Workflows.Transactions.Commands.Information;
using FendeVan.Core.Workflows.Transactions.Commands.Updaters;
using FendeVan.Core.Workflows.Transactions.Notifications;
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Shared.Infrastructure.Ninject;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Infrastructure.Types.Enums;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Workflows.Common.Responses;
using ShortBus;

namespace FendeVan.Core.Workflows.Transactions.Commands
{
    [Bind]
    public class UpdateTransactionsCommandHandler : IAsyncRequestHandler<UpdateTransactionsCommand, CommandResponse>
    {
        private readonly IFendeVanDbContextFactory _dbContextFactory;
        private readonly IMediator _mediator;
        private readonly IFendeVanKernel _fendeVanKernel;

        public UpdateTransactionsCommandHandler(IFendeVanDbContextFactory dbContextFactory, IMediator mediator, IFendeVanKernel fendeVanKernel)
        {
            _dbContextFactory = dbContextFactory;
            _mediator = mediator;
            _fendeVanKernel = fendeVanKernel;
        }

        /// <summary>
        /// With no updater bound under FieldName, no transaction changes, yet the flag is still
        /// cleared and saved and both notifications go out. The returned response is always empty.
        /// </summary>
        [Logging]
        public async Task<CommandResponse> HandleAsync(UpdateTransactionsCommand command)
        {
            IFendeVanDbContext dbContext = _dbContextFactory.Get(SchemaName.Common);

            // Loaded once and passed to the updater, then replaced by the helper's return value.
            Policy policyToUpdate =
                await dbContext.Policies
                    .Where(c => c.PolicyId == command.PolicyId)
                    .FirstOrDefaultAsync() ;

            // Handed to the updater, which collects hub information in it; when no updater exists
            // it is sent unchanged.
            var transactionUpdaterInformation = new TransactionUpdaterInformation();

            ITransactionsFieldUpdater transactionsFieldUpdater =
                _fendeVanKernel.TryGet<ITransactionsFieldUpdater>(command.FieldName);

            if (transactionsFieldUpdater != null)
            {
                await transactionsFieldUpdater.Update(command, policyToUpdate, dbContext, transactionUpdaterInformation);
            }
            // Cleared after the update so one save commits both the transaction changes and the
            // flag.
            policyToUpdate = await SetCalcResultsAreUpToDateAsync(policyToUpdate, false, dbContext);

            await dbContext.SaveChangesAsync();

            // notifications
            await _mediator.NotifyAsync(new PolicyFieldChangedNotification
            {
                EntityId = policyToUpdate.PolicyId,
                FieldName = "CalcResultsAreUpToDate",
                FieldValue = policyToUpdate.CalcResultsAreUpToDate,
                ConnectionId = command.ConnectionId,
                Policy = policyToUpdate,
                ActionType = CommandActionType.Update
            });

            // Sent after the policy notification; it echoes the raw command field and value, not
            // anything read back from the database.
            await _mediator.NotifyAsync(new TransactionFieldChangedNotification
            {
                FieldName = command.FieldName,
                FieldValue = command.FieldValue,
                ConnectionId = command.ConnectionId,
                PolicyId = command.PolicyId,
                HubInformationList = transactionUpdaterInformation.HubInformationList
            });

            return new CommandResponse();
        }

        /// <summary>
        /// Resolves the same helper the single-delete handler uses, once per call, and returns the
        /// policy it gives back.
        /// </summary>
        private async Task<Policy> SetCalcResultsAreUpToDateAsync(Policy policy, bool calcResultsAreUpToDate, IFendeVanDbContext dbContext)
        {
            return await
                _fendeVanKernel.Get<ICalcResultsAreUpToDateHelper>()
                    .SetCalcResultsAreUpToDateAsync(policy, calcResultsAreUpToDate, dbContext);
        }
    }
}
