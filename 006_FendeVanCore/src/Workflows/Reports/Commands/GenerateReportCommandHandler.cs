/*
 * Produces a PDF report for a policy. If the command has no report details, the handler first
 * fetches them with a ReportQuery sent through the mediator and writes them back onto the command.
 * It then passes the command to the report helper and returns the resulting bytes. Because the
 * command object is changed in place, callers can see the loaded ReportInformation afterward.
 */
using System.Threading.Tasks;
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Core.Workflows.Reports.Helpers;
using FendeVan.Core.Workflows.Reports.Queries;
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using ShortBus;

namespace FendeVan.Core.Workflows.Reports.Commands
{
    [Bind]
    public class GenerateReportCommandHandler : IAsyncRequestHandler<GenerateReportCommand, GenerateReportCommandResponse>
    {
        private readonly IGenerateReportHelper _generateReportHelper;
        private readonly IMediator _mediator;

        public GenerateReportCommandHandler(IGenerateReportHelper generateReportHelper, IMediator mediator)
        {
            _generateReportHelper = generateReportHelper;
            _mediator = mediator;
        }

        [Timing(Core.Engines.UsageMetrics.Constants.UsageMetricType.GenerateReportTime)]
        [Logging]
        public async Task<GenerateReportCommandResponse> HandleAsync(GenerateReportCommand command)
        {
            // A lookup happens only in the null case. ReportInformation that the caller supplies
            // is used exactly as given.
            if (command.ReportInformation == null)
            {
                var reportQuery = new ReportQuery
                {
                    PolicyId = command.PolicyId,
                    UILanguage = command.UILanguage
                };

                var response = await _mediator.RequestAsync(reportQuery);
                command.ReportInformation = response.Data.Report;
            }

            var commandResponse = new GenerateReportCommandResponse();
            // The helper receives the whole command, so it also gets any ReportInformation filled
            // in above.
            commandResponse.ReportPdf = await _generateReportHelper.GeneratePdfReport(command);
            return commandResponse;
        }
    }
}
