/*
 * Answers the core report query for one policy with IPA-specific report information. HandleAsync
 * loads the policy and takes its first report, or has SupportOldCase create and save one. It then
 * asks the mediator for the policy data and returns early with a single error message if that
 * request reports an exception. Otherwise it copies the policy data and report into the response,
 * converts each option through the injected assembleur, picks the portfolio's business card or the
 * current agent's default one, and adds a cleanup message when configuration enables it.
 */
namespace FendeVan.Clients.Quanedor.Core.Workflows.Reports.Queries
{
    using System.Collections.Generic;
    using System.Data.Entity;
    using System.Linq;
    using System.Threading.Tasks;
    using FendeVan.Clients.Quanedor.Core.Infrastructure.Helpers;
    using FendeVan.Clients.Quanedor.Core.Workflows.BusinessCards;
    using FendeVan.Clients.Quanedor.Core.Workflows.Reports.Commands.Common;
    using FendeVan.Clients.Quanedor.Core.Workflows.Reports.Common;
    using FendeVan.Clients.Quanedor.Core.Workflows.Reports.Assembleur;
    using FendeVan.Core.Infrastructure.Interceptors;
    using FendeVan.Core.Models;
    using FendeVan.Core.Models.Constants;
    using FendeVan.Core.Models.DatabaseContexts;
    using FendeVan.Core.Models.Messages;
    using FendeVan.Core.Workflows.Common.Responses;
    using FendeVan.Core.Workflows.Policies.Queries;
    using FendeVan.Core.Workflows.Reports.Commands;
    using FendeVan.Core.Workflows.Reports.Common;
    using FendeVan.Core.Workflows.Reports.Helpers;
    using FendeVan.Core.Repositories.Services;

    using System;
    using ShortBus;
    using AutoMapper;

    
    /// <summary>
    /// Bound to the core ReportQuery and ReportQueryResponse types, whereas ReportQueryHandler
    /// answers this project's own ReportQuery.
    /// </summary>
    public class IPAReportQueryHandler : IAsyncRequestHandler<FendeVan.Core.Workflows.Reports.Queries.ReportQuery, FendeVan.Core.Workflows.Reports.Queries.ReportQueryResponse>
    {
        #region Fields

        /// <summary>
        /// HandleAsync takes one default-schema context from here and passes it to SupportOldCase,
        /// so the loads and the save all share that context.
        /// </summary>
        private readonly IFendeVanDbContextFactory dbContextFactory;
        private readonly IMediator _mediator;
        private readonly ICurrentInformationService currentInformationService;
        private readonly IReportFileHelper reportFileHelper;
        private readonly IReportInformation assembleurReportInformation;

        #endregion Fields

        #region Constructors and Destructors

        public IPAReportQueryHandler(
           IFendeVanDbContextFactory dbContextFactory,
           IMediator mediator,
           ICurrentInformationService currentInformationService,
           IReportFileHelper reportFileHelper,
           IReportInformation assembleurReportInformation)
        {
            this.dbContextFactory = dbContextFactory;
            _mediator = mediator;
            this.currentInformationService = currentInformationService;
            this.reportFileHelper = reportFileHelper;
            this.assembleurReportInformation = assembleurReportInformation;
        }

        #endregion Constructors and Destructors

        #region Public Methods and Operators

        [Logging]
        public async Task<FendeVan.Core.Workflows.Reports.Queries.ReportQueryResponse> HandleAsync(FendeVan.Core.Workflows.Reports.Queries.ReportQuery query)
        {
            var dbContext = this.dbContextFactory.Get(SchemaName.Default);
            var queryResponse = new FendeVan.Core.Workflows.Reports.Queries.ReportQueryResponse();

            // Expects query.PolicyId to match a stored policy, since the policy's members are read
            // directly below.
            var policy = await dbContext.Policies.FirstOrDefaultAsync(p => p.PolicyId == query.PolicyId);

            // Only the first report is used. A policy with no report gets one created and saved
            // before the policy query runs, so that report stays stored even if the query then
            // fails.
            var report = policy.Reports.FirstOrDefault() ?? await SupportOldCase(policy, dbContext);


            var caseQueryResponse = await this._mediator.RequestAsync(new PolicyQuery() { PolicyId = policy.PolicyId });
            // On an exception the response holds only the error message, with no ids, report or
            // business card set.
            if (caseQueryResponse.HasException())
            {
                queryResponse.Messages.Add(new Message("ErrorSpreadsheetQuery", MessageSeverity.Error, "NoCaseEntityFound"));
                return queryResponse;
            }

            var isEditableOverrides = new Dictionary<string, bool>();
            var defaultValueOverrides = new Dictionary<string, string>();
            // Counts only coverages of type Coverage. With two of them, 2 > 1, so
            // InternalRateOfReturn is recorded as not editable with the default text False.
            var moreThanOneCoverage = policy.Coverages.Count(c => c.CoverageType == CoverageType.Coverage) > 1;
            if (moreThanOneCoverage)
            {
                isEditableOverrides.Add("InternalRateOfReturn", false);
                defaultValueOverrides.Add("InternalRateOfReturn", false.ToString());
            }

            // Uses C# string equality, so codes that differ only in case do not count as
            // ownership.
            queryResponse.IsCaseOwner = policy.Portfolio.Agent.Code == query.AgentCode;
            queryResponse.PortfolioId = policy.PortfolioId;
            queryResponse.PolicyId = policy.PolicyId;
            queryResponse.PolicyProductCode = caseQueryResponse.Data.PolicyProductCode;
            queryResponse.DateCreated = caseQueryResponse.Data.DateCreated;
            queryResponse.Description = caseQueryResponse.Data.Description;
            queryResponse.PaymentMode = caseQueryResponse.Data.PaymentMode;
            queryResponse.CalcResultsAreUpToDate = caseQueryResponse.Data.CalcResultsAreUpToDate;
            queryResponse.ExistsInSnapshotContext = caseQueryResponse.Data.ExistsInSnapshotContext;
            // Attached files go through AutoMapper's static Mapper, which needs a map to
            // AttachedFileInformation to be configured. Options go through the assembleur one at a
            // time.
            queryResponse.Report = new IPAReportInformation()
            {
                CommissionOverride = report.CommissionOverride,
                CommissionSummary = report.CommissionSummary,
                UnderwritingRequirements = report.UnderwritingRequirements,
                DesignedFor = report.DesignedFor,
                ReportNotes = report.ReportNotes,
                Language = report.Language,
                ReportId = report.ReportId,
                AttachedFiles = Mapper.Map<List<AttachedFileInformation>>(report.AttachedFiles.ToList()),
                ReportOptions = report.ReportOptions.Select(x => assembleurReportInformation.AssemblerIPAReportOptionInformation(x)).ToList()                
            };


            // The portfolio's own card takes precedence. Otherwise the current agent's default
            // card for the UI culture's two-letter language is looked up.
            if (policy.Portfolio.BusinessCard == null)
            {
                var agent = await this.currentInformationService.GetCurrentAgent();
                var defaultBusinessCardInformation = await this._mediator.RequestAsync(new DefaultBusinessCardQuery() { AgentId = agent.AgentId, CodeLangue = LocalizationHelper.GetTwoLetterLanguageFromCulture() });
                // If no default card is found, Report.BusinessCard is not assigned and
                // HasBusinessCard reflects its initial value.
                if (defaultBusinessCardInformation.Data.BusinessCard != null)
                {
                    var defaultBusinessCardId = defaultBusinessCardInformation.Data.BusinessCard.BusinessCardId;
                    // Reloads the card by id from this handler's context instead of using the
                    // object in the query result. An unmatched id gives null.
                    queryResponse.Report.BusinessCard = await dbContext.BusinessCards.FirstOrDefaultAsync(b => b.BusinessCardId == defaultBusinessCardId);
                }
            }
            else
            {
                queryResponse.Report.BusinessCard = policy.Portfolio.BusinessCard;
            }
            queryResponse.HasBusinessCard = queryResponse.Report.BusinessCard != null;
            queryResponse.PdfCleanUpMessage = string.Empty;

            // Convert.ToBoolean yields false when the setting is absent and throws FormatException
            // for any text other than true or false.
            if (Convert.ToBoolean(System.Configuration.ConfigurationManager.AppSettings["Quartz:ReportFileCleanUpEnabled"]))
            {
                // With one or more attached files the message depends on the portfolio's
                // ModifiedDate. With none, the no-files message is used.
                queryResponse.PdfCleanUpMessage = report.AttachedFiles.Count > 0
                                                      ? this.reportFileHelper.GetPdfCleanUpMessage(policy.Portfolio.ModifiedDate)
                                                      : this.reportFileHelper.GetNoFilesMessage();
            }

            return queryResponse;
        }

        /// <summary>
        /// Creates the missing report through CreateReportCommand with null ReportInformation,
        /// attaches it to the policy and saves before loading the option references.
        /// </summary>
        private async Task<Report> SupportOldCase(Policy policy, IFendeVanDbContext dbContext)
        {
            var createReportResult = await this._mediator.RequestAsync(new CreateReportCommand() { Policy = policy, ReportInformation = null });
            var report = createReportResult.Data.Report;
            policy.Reports.Add(report);
            await dbContext.SaveChangesAsync();

            foreach (var reportOption in report.ReportOptions)
            {
                // Runs one query per option, so five options cost five round trips. An unmatched
                // id sets ReportOption to null, and HandleAsync's assembleur calls then receive
                // that null.
                var option = await dbContext.ReportOptions.FirstOrDefaultAsync(ro => ro.ReportOptionId == reportOption.ReportOptionId);
                reportOption.ReportOption = option;
            }
            return report;
        }

        #endregion Public Methods and Operators
    }
}
