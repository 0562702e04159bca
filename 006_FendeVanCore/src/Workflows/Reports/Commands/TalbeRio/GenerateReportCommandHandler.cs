/*
 * Handles a report generation request by returning the PDF that IGenerateReportHelper builds from
 * the command. When the command carries no report information, it is first fetched with a
 * ReportQuery that passes the policy id and the UI language.
 */
using FendeVan.Core.Engines.UsageMetrics.Constants;
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Core.Workflows.Reports.Helpers;
using FendeVan.Core.Workflows.Reports.Queries.TalbeRio;
using FendeVan.Core.Infrastructure.Interceptors;
using ShortBus;
using System.Threading.Tasks;

namespace FendeVan.Core.Workflows.Reports.Commands.TalbeRio
{
    public class GenerateReportCommandHandler: IAsyncRequestHandler<GenerateReportCommand, GenerateReportCommandResponse>
    {
        private readonly IGenerateReportHelper _generateReportHelper;
        private readonly IMediator _mediator;

        public GenerateReportCommandHandler(IMediator mediator, IGenerateReportHelper generateReportHelper)
        {
            _mediator = mediator;
            _generateReportHelper = generateReportHelper;
        }

        [Timing(UsageMetricType.GenerateReportTime)]
        [Logging]
        public async Task<GenerateReportCommandResponse> HandleAsync(GenerateReportCommand command)
        {
            var commandResponse = new GenerateReportCommandResponse();
            // The fetched report is stored on the command itself, so the helper receives it as
            // part of the same object.
            if (command.ReportInformation == null)
            {
                Response<ReportQueryResponse> reportInformation = await _mediator.RequestAsync(new ReportQuery {PolicyId = command.PolicyId, UILanguage = command.UILanguage});
                command.ReportInformation = reportInformation.Data.Report;
            }
            commandResponse.ReportPdf = await _generateReportHelper.GeneratePdfReport(command);
            return commandResponse;
        }
    }
}
