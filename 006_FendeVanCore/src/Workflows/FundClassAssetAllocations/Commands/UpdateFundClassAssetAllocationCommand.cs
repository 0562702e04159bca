/*
 * Defines the request that changes one fund class asset allocation type, plus its handler. The
 * handler passes the whole command to the injected helper and returns an empty response.
 */
using System.Threading.Tasks;
using FendeVan.Core.Workflows.FundClassAssetAllocations.Commands.Helpers;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Core.Workflows.Common.Responses;
using ShortBus;

namespace FendeVan.Core.Workflows.FundClassAssetAllocations.Commands
{
    public class UpdateFundClassAssetAllocationCommand : IAsyncRequest<UpdateFundClassAssetAllocationResponse>
    {
        /// <summary>
        /// Used to find the annuity only when AnnuityId is null.
        /// </summary>
        public int? PolicyId { get; set; }
        /// <summary>
        /// Copied unchanged into the wizard notification that the helper raises.
        /// </summary>
        public string ConnectionId { get; set; }
        public Queries.FundClassAssetAllocationInformation FundClassAssetAllocationInformation { get; set; }
        /// <summary>
        /// When set, this identifies the annuity directly and PolicyId is ignored.
        /// </summary>
        public int? AnnuityId { get; set; }
    }

    [Bind(typeof(IAsyncRequestHandler<UpdateFundClassAssetAllocationCommand, UpdateFundClassAssetAllocationResponse>))]
    public class UpdateFundClassAssetAllocationCommandHandler :
     IAsyncRequestHandler<UpdateFundClassAssetAllocationCommand, UpdateFundClassAssetAllocationResponse>
    {
        private readonly IUpdateFundClassAssetAllocationCommandHelper _updateFundClassAssetAllocationCommandHelper;

        public UpdateFundClassAssetAllocationCommandHandler(
           IUpdateFundClassAssetAllocationCommandHelper updateFundClassAssetAllocationCommandHelper)
        {
            _updateFundClassAssetAllocationCommandHelper = updateFundClassAssetAllocationCommandHelper;
        }

        [Logging]
        public virtual async Task<UpdateFundClassAssetAllocationResponse> HandleAsync(
           UpdateFundClassAssetAllocationCommand command)
        {
            // Any exception from the helper, such as no matching annuity, propagates to the caller
            // instead of becoming a response message.
            await _updateFundClassAssetAllocationCommandHelper.Execute(command);
            // The response goes back with FundClassAssetAllocationId left unset.
            return new UpdateFundClassAssetAllocationResponse();
        }
    }
}
