/*
 * Handles CreateReportCommand by handing all of the creation work to the injected helper and
 * returning the helper's response unchanged. The handler keeps no state of its own besides that
 * helper.
 */
using System.Threading.Tasks;
using FendeVan.Core.Workflows.Reports.Commands.Helpers;
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using ShortBus;

namespace FendeVan.Core.Workflows.Reports.Commands
{
    [Bind]
    public class CreateReportCommandHandler : IAsyncRequestHandler<CreateReportCommand, CreateReportCommandResponse>
    {
        private readonly ICreateReportCommandHelper _createReportCommandHelper;

        public CreateReportCommandHandler(ICreateReportCommandHelper createReportCommandHelper)
        {
            _createReportCommandHelper = createReportCommandHelper;
        }

        [Logging]
        public async Task<CreateReportCommandResponse> HandleAsync(CreateReportCommand command)
        {
            // The helper is awaited here, so any exception it throws comes out of HandleAsync
            // itself.
            return await _createReportCommandHelper.CreateReport(command);
        }
    }
}
