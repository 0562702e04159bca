/*
 * Handles an optional benefit update in two steps: it marks the policy's calculation results as
 * out of date and announces that, then hands the benefit change to a helper resolved from the
 * kernel. If no helper is bound, nothing is changed and the caller only gets an Update action. The
 * policy update, the notification and the helper all share one dbo-schema context. The single
 * SaveChangesAsync at the end stores whatever the flag change and the helper left pending.
 */
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Core.Workflows.CovOptions.Helpers;
using ShortBus;
using FendeVan.Shared.Infrastructure.Ninject;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Models.DatabaseContexts.Factory;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.Illustration.Helpers;
using FendeVan.Core.Engines.Notifications;
using FendeVan.Core.Infrastructure.Types.Enums;
using FendeVan.Core.Workflows.Policies.Notifications;
using FendeVan.Core.Infrastructure.Types.Enums;

namespace FendeVan.Core.Workflows.CovOptions.Commands
{


    [Bind]
    public class UpdateOptionalBenefitCommandHandler : IAsyncRequestHandler<UpdateOptionalBenefitCommand, UpdateOptionalBenefitCommandResponse>
    {
        private readonly IFendeVanKernel _fendeVanKernel;
        private readonly IMediator _mediator;
        private readonly IFendeVanDbContextFactory _dbContextFactory;

        public UpdateOptionalBenefitCommandHandler(
            IFendeVanKernel fendeVanKernel,
            IMediator mediator,
            IFendeVanDbContextFactory dbContextFactory)
        {
            _fendeVanKernel = fendeVanKernel;
            _mediator = mediator;
            _dbContextFactory = dbContextFactory;
        }
        public async Task<UpdateOptionalBenefitCommandResponse> HandleAsync(UpdateOptionalBenefitCommand command)
        {
            var updateOptionalBenefitHelper = _fendeVanKernel.TryGet<IUpdateOptionalBenefitHelper>();
            // Ninject's TryGet returns null when no binding exists, and in that case the policy
            // flag is left untouched.
            if (updateOptionalBenefitHelper == null)
                return new UpdateOptionalBenefitCommandResponse { EntityAction = EntityAction.Update };

            var dbContext = _dbContextFactory.Get(SchemaName.Dbo);

            // FirstAsync throws when no policy matches command.PolicyId, so the command must point
            // at an existing policy.
            var policy = await dbContext.Policies.Where(p => p.PolicyId == command.PolicyId).FirstAsync();
            policy = await SetCalcResultsAreUpToDateAsync(policy, false, dbContext);

            // The notification is sent before the helper runs and before SaveChangesAsync, and it
            // carries the policy object whose flag was just set to false.
            await NotifyPolicyFieldChanged(command, policy);

            // The helper gets the false argument and the shared context, and its response goes
            // back to the caller unchanged.
            var commandResponse = await updateOptionalBenefitHelper.Update(command, false, dbContext);
            await dbContext.SaveChangesAsync();

            return commandResponse;
        }

        private async Task NotifyPolicyFieldChanged(UpdateOptionalBenefitCommand command, Policy policy)
        {
            await _mediator.NotifyAsync(new PolicyFieldChangedNotification
            {
                EntityId = command.PolicyId,
                FieldName = nameof(policy.CalcResultsAreUpToDate),
                FieldValue = policy.CalcResultsAreUpToDate,
                ConnectionId = command.ConnectionId,
                Policy = policy,
                ActionType = CommandActionType.FOB
            });
        }

        private async Task<Policy> SetCalcResultsAreUpToDateAsync(Policy policy, bool calcResultsAreUpToDate, IFendeVanDbContext dbContext)
        {
            return await _fendeVanKernel.Get<ICalcResultsAreUpToDateHelper>().SetCalcResultsAreUpToDateAsync(policy, calcResultsAreUpToDate, dbContext);
        }
    }

}
