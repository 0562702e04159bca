/*
 * Adds a coverage to a policy. The handler loads the policy together with its portfolio and counts
 * the coverages the policy already has. It then creates the coverage through a helper resolved
 * from the kernel, saves, and reads the new coverage back through a CoverageQuery to fill the
 * response. After the response is built, it runs adjustment on the new coverage and publishes two
 * notifications: an added-entity notice that carries the adjustment messages, and one that carries
 * the policy's CalcResultsAreUpToDate value.
 */
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Core.Engines.Adjustment.Helpers;
using FendeVan.Core.Infrastructure.Types.Enums;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.Common.Notifications;
using FendeVan.Core.Workflows.Coverages.Common;
using FendeVan.Core.Workflows.Coverages.Commands.Helpers;
using FendeVan.Core.Workflows.Coverages.Queries;
using FendeVan.Core.Workflows.Policies.Helpers;
using FendeVan.Core.Workflows.Policies.Notifications;
using FendeVan.Shared.Infrastructure.Extensions;
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Shared.Infrastructure.Ninject;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using ShortBus;

namespace FendeVan.Core.Workflows.Coverages.Commands
{
    /// <summary>
    /// Carries the target policy id, the data for the new coverage, and the caller's ConnectionId,
    /// which both outgoing notifications pass on.
    /// </summary>
    public class CreateCoverageCommand : IAsyncRequest<CreateCoverageCommandResponse>
    {
        public int PolicyId { get; set; }
        public CoverageInformation CoverageInformation { get; set; }
        public string ConnectionId { get; set; }
    }

    [Bind]
    public class CreateCoverageCommandHandler : IAsyncRequestHandler<CreateCoverageCommand,
        CreateCoverageCommandResponse>
    {
        private readonly IFendeVanDbContextFactory _dbContextFactory;
        private readonly IAdjustmentHelper _adjustmentHelper;
        private readonly IFendeVanKernel _fendeVanKernel;
        private readonly IMediator _mediator;
        private readonly IPolicyCountersHelper _policyCountersHelper;

        public CreateCoverageCommandHandler(
            IFendeVanDbContextFactory dbContextFactory,
            IMediator mediator,
            IAdjustmentHelper adjustmentHelper,
            IFendeVanKernel fendeVanKernel,
            IPolicyCountersHelper policyCountersHelper)
        {
            _mediator = mediator;
            _dbContextFactory = dbContextFactory;
            _adjustmentHelper = adjustmentHelper;
            _fendeVanKernel = fendeVanKernel;
            _policyCountersHelper = policyCountersHelper;
        }

        [Logging]
        public virtual async Task<CreateCoverageCommandResponse> HandleAsync(CreateCoverageCommand command)
        {
            // The helper is resolved from the kernel on each call instead of being taken through
            // the constructor.
            var createCoverageHelper = _fendeVanKernel.Get<ICreateCoverageHelper>();

            var dbContext = _dbContextFactory.Get();

            // The portfolio is eager-loaded alongside the policy, and its PortfolioId goes into
            // the added-entity notification.
            var policyEntity =
                await dbContext.Policies.Where(p => p.PolicyId == command.PolicyId).Include(p => p.Portfolio)
                    .FirstOrDefaultAsync();

            // The count is read before the new coverage exists, so it is the number of coverages
            // before this one. For example, 3 existing coverages gives the new one a CoverageIndex
            // of 4 further down.
            var policyCoveragesCounter = await _policyCountersHelper.GetCoveragesCounter(policyEntity.PolicyId, dbContext);

            var newCoverage = await createCoverageHelper.Create(
                policyEntity,
                dbContext, command.CoverageInformation);

            // The save must come before the query below, which looks the new coverage up by its
            // CoverageId.
            await dbContext.SaveChangesAsync(false);

            var response =
            await _mediator.RequestAsync(new CoverageQuery { CoverageId = newCoverage.CoverageId});

            var commandResponse = new CreateCoverageCommandResponse();

            // If the query reports an error, Coverage and CoverageIndex stay null, but adjustment
            // and both notifications still run.
            if (!response.HasQueryError())
            {
                commandResponse.Coverage = response.Data.Coverage;
                commandResponse.CoverageIndex = policyCoveragesCounter + 1;
            }

            // Adjustment runs on the saved coverage, and its messages are passed to clients
            // through the next notification.
            var adjustmentMessages =
                await _adjustmentHelper.AdjustEntityAsync(newCoverage, EntityType.Coverage, "Coverage_NewCoverage");

            await _mediator.NotifyAsync(new EntityAddedOrRemovedNotification
            {
                ActionType = Core.Infrastructure.Types.Enums.CommandActionType.Add,
                EntityType = EntityType.Coverage,
                ConnectionId = command.ConnectionId,
                PortfolioId = policyEntity.PortfolioId,
                EntityId = newCoverage.CoverageId,
                EntityAddRemoveType = EntityAddRemoveType.Added,
                AdjustmentMessages = adjustmentMessages,
                PolicyId = policyEntity.PolicyId
            });

            // FieldValue is read from the policy entity as it stands in this context after
            // creation and adjustment.
            await _mediator.NotifyAsync(new PolicyFieldChangedNotification
            {
                EntityId = policyEntity.PolicyId,
                FieldName = "CalcResultsAreUpToDate",
                FieldValue = policyEntity.CalcResultsAreUpToDate,
                ConnectionId = command.ConnectionId,
                Policy = policyEntity,
                ActionType = Core.Infrastructure.Types.Enums.CommandActionType.FieldChanged
            });

            return commandResponse;
        }
    }
}
