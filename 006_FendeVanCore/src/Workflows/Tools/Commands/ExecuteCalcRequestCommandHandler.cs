/*
 * Handles a single calculation request by passing it to the calculation helper and copying the
 * result onto the command's own response type. The helper does all the work and timing. The
 * handler only maps fields, so a new field on the helper's response reaches callers only if it is
 * also copied here.
 */
using FendeVan.Core.Workflows.Tools.Commands.Helpers;
using FendeVan.Shared.Infrastructure.Ninject;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Workflows.Tools.Commands.Common;
using ShortBus;
using System.Threading.Tasks;

namespace FendeVan.Core.Workflows.Tools.Commands
{
    [Bind]
    public class ExecuteCalcRequestCommandHandler : IAsyncRequestHandler<ExecuteCalcRequestCommand, ExecuteCalcRequestCommandResponse>
    {
        private readonly IExecuteCalcRequestHelper _executeCalcRequestHelper;

        public ExecuteCalcRequestCommandHandler(IFendeVanKernel fendeVanKernel)
        {
            // The helper is resolved once from the kernel when the handler is built, not injected
            // directly.
            _executeCalcRequestHelper = fendeVanKernel.Get<IExecuteCalcRequestHelper>();
        }

        public async Task<ExecuteCalcRequestCommandResponse> HandleAsync(ExecuteCalcRequestCommand command)
        {
            ExecuteCalcRequestCommandResponse responseCommand = new ExecuteCalcRequestCommandResponse();

            // The command itself is the request: it derives from CalcRequestInformation, so the
            // helper accepts it as-is.
            ProcessIllustrationResponse response = await _executeCalcRequestHelper.Execute(command);

            // Only these seven fields are carried over; anything else on the helper's response is
            // dropped.
            responseCommand.ExecutionTimeInMs = response.ExecutionTimeInMs;
            responseCommand.ProcessStatusCode = response.ProcessStatusCode;
            responseCommand.ProcessStatusDetails = response.ProcessStatusDetails;
            responseCommand.RequestProductName = response.RequestProductName;
            responseCommand.RequestProductCode = response.RequestProductCode;
            responseCommand.Description = response.Description;
            responseCommand.EntityId = response.EntityId;

            return responseCommand;
        }
    }
}
