/*
 * Applies one fund class asset allocation type change and then, if the affected annuity is in
 * wizard mode, publishes a notification with the new value. Execute first saves the change through
 * the shared asset allocation helper. It then loads the annuity from the factory's context, by
 * annuity id when one is given and otherwise by policy id. Last, it sends the notification through
 * the mediator.
 */
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.FundClassAssetAllocations.Helpers;
using FendeVan.Core.Workflows.FundClassAssetAllocations.Queries;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using ShortBus;

namespace FendeVan.Core.Workflows.FundClassAssetAllocations.Commands.Helpers
{
    [Bind(typeof(IUpdateFundClassAssetAllocationCommandHelper))]
    public class UpdateFundClassAssetAllocationCommandHelper : IUpdateFundClassAssetAllocationCommandHelper
    {
        private readonly IFendeVanDbContextFactory _dbContextFactory;
        private readonly IMediator _mediator;
        private readonly IAssetAllocationHelper _assetAllocationHelper;

        public UpdateFundClassAssetAllocationCommandHelper(IFendeVanDbContextFactory dbContextFactory,
            IMediator mediator, IAssetAllocationHelper assetAllocationHelper)
        {
            _dbContextFactory = dbContextFactory;
            _mediator = mediator;
            _assetAllocationHelper = assetAllocationHelper;
        }

        public async Task Execute(UpdateFundClassAssetAllocationCommand command)
        {
            var dbContext = _dbContextFactory.Get();
            await _assetAllocationHelper.UpdateFundClassAssetAllocation(command.FundClassAssetAllocationInformation);
            // AnnuityId takes precedence, and PolicyId is read only when AnnuityId is null. First
            // throws if no annuity matches, and by then the helper call has already completed.
            var annuity = command.AnnuityId.HasValue
                 ? dbContext.Annuities.First(p => p.AnnuityId == command.AnnuityId)
                 : dbContext.Annuities.First(p => p.PolicyId == command.PolicyId);
            // Only an annuity with a wizard mode value triggers the notification; for any other
            // annuity the method ends after the helper call.
            if (annuity.WizardMode.HasValue)
            {
                await _mediator.NotifyAsync(new Workflows.Common.Notifications.WizardMarketFieldChangedNotification
                {
                    AnnuityId = annuity.AnnuityId,
                    ConnectionId = command.ConnectionId,
                    FieldName = nameof(FundClassAssetAllocationInformation.FundClassAssetAllocationType),
                    FieldValue = command.FundClassAssetAllocationInformation.FundClassAssetAllocationType,
                    PortfolioId = annuity.Policy.PortfolioId,
                    PolicyId = annuity.PolicyId
                });
            }
            }
    }
}
