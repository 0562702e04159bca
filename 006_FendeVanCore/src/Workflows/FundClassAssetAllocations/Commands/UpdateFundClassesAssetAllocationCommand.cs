/*
 * Updates several fund class asset allocation types in one request and then raises one field
 * changed notification for the policy. The handler saves each list entry through the asset
 * allocation helper, awaiting each save before starting the next. Only after the loop does it send
 * the notification, with an empty adjustment message list.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using FendeVan.Core.Workflows.FundClassAssetAllocations.Helpers;
using FendeVan.Core.Workflows.FundClassAssetAllocations.Notifications;
using FendeVan.Core.Workflows.Validation.Common;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Core.Workflows.Common.Responses;
using ShortBus;
using FundClassAssetAllocationInformation = FendeVan.Core.Workflows.FundClassAssetAllocations.Queries.FundClassAssetAllocationInformation;

namespace FendeVan.Core.Workflows.FundClassAssetAllocations.Commands
{
    public class UpdateFundClassesAssetAllocationCommand : IAsyncRequest<CommandResponse>
    {
        public int PolicyId { get; set; }
        public string ConnectionId { get; set; }
        /// <summary>
        /// The helper silently skips any entry whose id matches no row. A null list makes the loop
        /// throw before anything is saved.
        /// </summary>
        public List<FundClassAssetAllocationInformation> AssetAllocationInformationsList { get; set; }
    }

    public class UpdateFundClassesAssetAllocationCommandHandler :
        IAsyncRequestHandler<UpdateFundClassesAssetAllocationCommand, CommandResponse>
    {
        private readonly IAssetAllocationHelper _assetAllocationHelper;
        private readonly IMediator _mediator;

        public UpdateFundClassesAssetAllocationCommandHandler(IMediator mediator,
            IAssetAllocationHelper assetAllocationHelper)
        {
            _mediator = mediator;
            _assetAllocationHelper = assetAllocationHelper;
        }

        [Logging]
        public virtual async Task<CommandResponse> HandleAsync(UpdateFundClassesAssetAllocationCommand command)
        {
            // Each helper call saves on its own, so if a later entry fails, the earlier entries
            // stay saved.
            foreach (var assetAllocationInformation in command.AssetAllocationInformationsList)
            {
                await _assetAllocationHelper.UpdateFundClassAssetAllocation(assetAllocationInformation);
            }

            // Sent once per command however many entries were saved, including when the list is
            // empty.
            await _mediator.NotifyAsync(new FundClassAssetAllocationFieldChangedNotification
            {
                ConnectionId = command.ConnectionId,
                PolicyId = command.PolicyId,
                AdjustmentMessages = new List<ValidationMessage>()
            });
            var commandResponse = new CommandResponse();

            return commandResponse;
        }
    }
}
