/*
 * Switches every premium payment of a policy to a new frequency, then marks the policy's calc
 * results out of date and notifies other clients. The frequency change is a Z.EntityFramework.Plus
 * batch update that runs straight against the database. The flag change goes through the tracked
 * context and SaveChangesAsync. The two notifications are then sent one after the other, with the
 * transaction field notice first.
 */
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Models.DatabaseContexts.Factory;
using FendeVan.Core.Workflows.Illustration.Helpers;
using FendeVan.Core.Workflows.Payments.Commands;
using FendeVan.Core.Workflows.Policies.Notifications;
using FendeVan.Core.Workflows.Transactions.Notifications;
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Shared.Infrastructure.Ninject;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Infrastructure.Types.Enums;
using ShortBus;
using Z.EntityFramework.Plus;

namespace FendeVan.Core.Workflows.Payments.Commands
{
    [Bind]
    public class UpdatePaymentsFrequencyCommandHandler : IAsyncRequestHandler<UpdatePaymentsFrequencyCommand, UpdatePaymentsFrequencyCommandResponse>
    {
        private readonly IFendeVanDbContextFactory _dbContextFactory;
        private readonly IMediator _mediator;
        private readonly IFendeVanKernel _fendeVanKernel;

        public UpdatePaymentsFrequencyCommandHandler(IFendeVanDbContextFactory dbContextFactory,
            IMediator mediator, IFendeVanKernel fendeVanKernel)
        {
            _dbContextFactory = dbContextFactory;
            _mediator = mediator;
            _fendeVanKernel = fendeVanKernel;
        }

        [Logging]
        public async Task<UpdatePaymentsFrequencyCommandResponse> HandleAsync(UpdatePaymentsFrequencyCommand command)
        {
            var dbContext = _dbContextFactory.Get();

            // UpdateAsync issues one SQL UPDATE right away, outside the change tracker, so it
            // takes effect on its own before and apart from SaveChangesAsync. The object
            // initializer lists only the column to set. With no matching rows the flag is still
            // reset and the notifications still go out.
            await dbContext.Transactions.Where(ct => ct.PolicyId == command.PolicyId && ct.TransactionType == TransactionType.PremiumAmount)
                .UpdateAsync(ct => new Transaction()
                {
                    Frequency = command.PaymentsFrequency
                });

            // The policy is read after the batch update; the helper sets its flag to false, and
            // the next line commits that.
            var policy = await dbContext.Policies.FirstOrDefaultAsync(p => p.PolicyId == command.PolicyId);
            policy = await SetCalcResultsAreUpToDateAsync(policy, false, dbContext);
            await dbContext.SaveChangesAsync();

            // Notifications follow the save, so listeners see the committed frequency and flag;
            // each await finishes before the next one starts.
            await NotifyCaseTransactionFieldChanged(command);
            await NotifyPolicyFieldChanged(command, policy);
            return new UpdatePaymentsFrequencyCommandResponse();
        }

        private async Task NotifyCaseTransactionFieldChanged(UpdatePaymentsFrequencyCommand command)
        {
            // Only the field name, policy id and connection are sent; the new frequency value is
            // not part of this notification.
            await _mediator.NotifyAsync(new TransactionFieldChangedNotification()
            {
                FieldName = "PaymentsFrequency",
                ConnectionId = command.ConnectionId,
                PolicyId = command.PolicyId
        });
        }

        //This notification is used to inform other users in different clients to get the changes done by current user
        private async Task NotifyPolicyFieldChanged(UpdatePaymentsFrequencyCommand command, Policy policy)
        {
            await _mediator.NotifyAsync(new PolicyFieldChangedNotification
            {
                EntityId = policy.PolicyId,
                FieldName = "CalcResultsAreUpToDate",
                FieldValue = policy.CalcResultsAreUpToDate,
                ConnectionId = command.ConnectionId,
                Policy = policy,
                ActionType = CommandActionType.Edit
            });
        }

        private async Task<Policy> SetCalcResultsAreUpToDateAsync(Policy policy,bool calcResultsAreUpToDate,IFendeVanDbContext dbContext)
        {
            // Delegates to ICalcResultsAreUpToDateHelper and passes this handler's own context.
            return await _fendeVanKernel.Get<ICalcResultsAreUpToDateHelper>().SetCalcResultsAreUpToDateAsync(policy, calcResultsAreUpToDate, dbContext);
        }
    }
}
