/*
 * Builds the XML data behind a report. The handler first checks that the policy exists in the
 * staging schema. It then makes sure a full all-scenarios illustration is current, running one
 * through the mediator if it is not, and fetches the stored calculation XML. Finally it passes
 * that XML, the stored illustration request and the report information to an IReportDataProvider
 * resolved from the kernel. Each failure path returns early and leaves ReportData null, so callers
 * must check Messages. The staging context opened at the start is used for the existence check and
 * is also passed to the provider.
 */
using System.Data.Entity;
using System.Reflection;
using System.Threading.Tasks;
using FendeVan.Core.Engines.Illustration.Responses.DataProviders.Reports;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Models.DatabaseContexts.Factory;
using FendeVan.Core.Workflows.Illustration.Commands;
using FendeVan.Core.Workflows.Illustration.Common;
using FendeVan.Core.Workflows.Illustration.Helpers;
using FendeVan.Core.Workflows.Illustration.Queries;
using FendeVan.Core.Workflows.Illustration.Queries.Helpers;
using FendeVan.Core.Infrastructure.Types.Enums;
using FendeVan.Shared.Infrastructure.Extensions;
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Shared.Infrastructure.Ninject;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.Messages;
using FendeVan.Core.Workflows.Common.Responses;
using log4net;
using ShortBus;

namespace FendeVan.Core.Workflows.Reports.Commands
{
    [Bind]
    public class GenerateReportDataCommandHandler : IAsyncRequestHandler<GenerateReportDataCommand, GenerateReportDataCommandResponse>
    {
        private readonly IFendeVanDbContextFactory _dbContextFactory;
        private readonly IMediator _mediator;
        /// <summary>
        /// Logger named after the declaring class. It is written to before most of the early
        /// returns below.
        /// </summary>
        private readonly ILog _log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        private readonly IFendeVanKernel _fendeVanKernel;
        private readonly IGetIllustrationRequestHelper _getIllustrationRequestHelper;

        public GenerateReportDataCommandHandler(IFendeVanDbContextFactory dbContextFactory, IMediator mediator,
            IFendeVanKernel fendeVanKernel, IGetIllustrationRequestHelper getIllustrationRequestHelper)
        {
            _dbContextFactory = dbContextFactory;
            _mediator = mediator;
            _fendeVanKernel = fendeVanKernel;
            _getIllustrationRequestHelper = getIllustrationRequestHelper;
        }

        [Logging]
        public async Task<GenerateReportDataCommandResponse> HandleAsync(GenerateReportDataCommand command)
        {
            var commandResponse = new GenerateReportDataCommandResponse();
            // The staging schema is read here, and this same context is later passed to the report
            // data provider.
            IFendeVanDbContext dbContext = _dbContextFactory.Get(SchemaName.StagingSchemaName);

            // AnyAsync only asks whether the row exists and does not load the policy entity.
            var policyExists =
                await dbContext.Policies.AnyAsync(p => p.PolicyId == command.PolicyId);

            if (!policyExists)
            {
                _log.Error("Error No PolicyEntity Found");
                commandResponse.Messages.Add(new Message("GenerateReportCommandHandler", MessageSeverity.Error,
                    "ErrorNoPolicyEntityFound"));
                return commandResponse;
            }

            // The up-to-date check uses AllScenariosFull, the same level used later to read the
            // XML. A stale or missing full run therefore triggers a fresh run first.
            var illustrationResponseUpToDateHelper =
                _fendeVanKernel.TryGet<IllustrationResponseUpToDateHelper>();
            bool isUpToDate =  await illustrationResponseUpToDateHelper.UpToDateAsync(
                        new IllustrationResponseInformation
                        {
                            PolicyId = command.PolicyId,
                            IllustrationLevel = IllustrationLevel.AllScenariosFull
                        }, null);

            if (!isUpToDate)
            {
                // GenerateMultipleScenarios makes the rerun cover several scenarios, which matches
                // the AllScenariosFull level queried next.
                var runIllustrationCommand = new RunIllustrationCommand
                {
                    PolicyId = command.PolicyId,
                    GenerateMultipleScenarios = true
                };

                // The run's response is discarded. Success is judged only by whether the XML query
                // below returns data.
                await _mediator.RequestAsync(runIllustrationCommand);
            }

            var calcResponse = await RetrieveIllustrationXmlResponse(command, commandResponse);
            // An empty string means the lookup failed and its message has already been added. An
            // empty CalcResponse from a successful query also stops here, but without adding a
            // message.
            if (string.IsNullOrEmpty(calcResponse))
            {
                return commandResponse;
            }

            // The null check below covers the case where the kernel resolves no provider.
            var reportDataProvider = _fendeVanKernel.TryGet<IReportDataProvider>();

            if (reportDataProvider == null)
            {
                _log.Error("Error No ReportDataProvider Found");
                commandResponse.Messages.Add(new Message("GenerateReportCommand", MessageSeverity.Error,
                    "ErrorNoReportDataProviderFound"));
                return commandResponse;
            }

            // The stored illustration request is fetched by policy id under the key
            // "IllustrationRequest" and sent along with the calculation XML.
            var illustrationRequest = await _getIllustrationRequestHelper.GetIllustrationRequest(command.PolicyId, "IllustrationRequest");
            // ReportInformation is passed through unchanged, and the provider also receives the
            // staging context opened at the start.
            ReportDataItem reportDataItem = await reportDataProvider.GenerateReportData(illustrationRequest, calcResponse, command.ReportInformation, command.PolicyId, dbContext);

            // A provider failure is signalled by HasError on the returned item, not by an
            // exception.
            if (reportDataItem.HasError)
            {
                _log.Error("Error GeneratingReportData");
                commandResponse.Messages.Add(new Message("GenerateReportCommand", MessageSeverity.Error,
                    "ErrorGeneratingReportData"));
                return commandResponse;
            }

            // ReportData is set only on this success path.
            commandResponse.ReportData = reportDataItem.Value;
            return commandResponse;
        }

        /// <summary>
        /// Queries the stored calculation XML for the policy. QuickCompare reports read the
        /// "QuickCompareReportResult" document and every other report type reads
        /// "IllustrationResult", both at AllScenariosFull. On a query error it logs, adds an error
        /// message to the shared response and returns an empty string, which the caller treats as
        /// the failure signal. It dereferences command.ReportInformation, so it relies on that
        /// being set.
        /// </summary>
        private async Task<string> RetrieveIllustrationXmlResponse(GenerateReportDataCommand command,
            GenerateReportDataCommandResponse commandResponse)
        {
            var xmlResponseQuery = new IllustrationXmlResponseQuery
            {
                PolicyId = command.PolicyId,
                XmlDocumentKey = command.ReportInformation.ReportType == ReportType.QuickCompare
                    ? "QuickCompareReportResult"
                    : "IllustrationResult",
                IllustrationLevel = IllustrationLevel.AllScenariosFull
            };


            var queryResponse = await _mediator.RequestAsync(xmlResponseQuery);

            if (queryResponse.HasQueryError())
            {
                _log.Error("Error No IllustrationResponse Found");
                commandResponse.Messages.Add(new Message("GenerateReportCommand", MessageSeverity.Error,
                    "ErrorNoIllustrationResponseFound"));
                return string.Empty;
            }

            return queryResponse.Data.CalcResponse;
        }
    }
}
