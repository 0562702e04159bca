/*
 * Builds this project's ReportQueryResponse for a policy, with a plain ReportInformation as the
 * report. HandleAsync is virtual and follows a fixed order: load the policy, make sure a report
 * exists through SupportOldCase, fetch the policy data through the mediator and stop with an error
 * message if that fails. It then fills the ids, policy fields, report, business card and cleanup
 * message. The only shared state is the injected services, and each call builds its own response.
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
    /// Serves this project's ReportQuery. IPAReportQueryHandler does the same work for the core
    /// query type.
    /// </summary>
    public class ReportQueryHandler : IAsyncRequestHandler<ReportQuery, ReportQueryResponse>
    {
        #region Fields

        private readonly IFendeVanDbContextFactory dbContextFactory;
        private readonly IMediator _mediator;
        private readonly ICurrentInformationService currentInformationService;
        private readonly IReportFileHelper reportFileHelper;
        /// <summary>
        /// Maps stored report options to option information through
        /// AssemblerReportOptionInformation.
        /// </summary>
        private readonly IReportInformation assembleurReportInformation;

        #endregion Fields

        #region Constructors and Destructors

        public ReportQueryHandler(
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
        public virtual async Task<ReportQueryResponse> HandleAsync(ReportQuery query)
        {
            var dbContext = this.dbContextFactory.Get(SchemaName.Default);
            var queryResponse = new ReportQueryResponse();

            // The policy must exist, because its Reports, Coverages and Portfolio are read
            // directly.
            var policy = await dbContext.Policies.FirstOrDefaultAsync(p => p.PolicyId == query.PolicyId);

            // SupportOldCase runs and saves before the policy query, so a newly created report is
            // kept even when that query then fails.
            var report = policy.Reports.FirstOrDefault() ?? await SupportOldCase(policy, dbContext);


            // Provides PolicyProductCode, DateCreated, Description, PaymentMode and the two status
            // flags copied below.
            var caseQueryResponse = await this._mediator.RequestAsync(new PolicyQuery() { PolicyId = policy.PolicyId });
            if (caseQueryResponse.HasException())
            {
                queryResponse.Messages.Add(new Message("ErrorSpreadsheetQuery", MessageSeverity.Error, "NoCaseEntityFound"));
                return queryResponse;
            }

            var isEditableOverrides = new Dictionary<string, bool>();
            var defaultValueOverrides = new Dictionary<string, string>();
            // A policy with two coverages of type Coverage gives 2 > 1 and adds
            // InternalRateOfReturn entries that mark it not editable with the default False.
            var moreThanOneCoverage = policy.Coverages.Count(c => c.CoverageType == CoverageType.Coverage) > 1;
            if (moreThanOneCoverage)
            {
                isEditableOverrides.Add("InternalRateOfReturn", false);
                defaultValueOverrides.Add("InternalRateOfReturn", false.ToString());
            }

            // Requires Portfolio and Agent to be set. The comparison is exact and case-sensitive.
            queryResponse.IsCaseOwner = policy.Portfolio.Agent.Code == query.AgentCode;
            queryResponse.PortfolioId = policy.PortfolioId;
            queryResponse.PolicyId = policy.PolicyId;
            queryResponse.PolicyProductCode = caseQueryResponse.Data.PolicyProductCode;
            queryResponse.DateCreated = caseQueryResponse.Data.DateCreated;
            queryResponse.Description = caseQueryResponse.Data.Description;
            // Explicit cast from the policy query's value to this response's PaymentMode enum.
            queryResponse.PaymentMode = (PaymentMode)caseQueryResponse.Data.PaymentMode;
            queryResponse.CalcResultsAreUpToDate = caseQueryResponse.Data.CalcResultsAreUpToDate;
            queryResponse.ExistsInSnapshotContext = caseQueryResponse.Data.ExistsInSnapshotContext;
            // Uses this project's ReportInformation. Each option is converted by one assembleur
            // call, and attached files need an AutoMapper map to AttachedFileInformation.
            queryResponse.Report = new FendeVan.Clients.Quanedor.Core.Workflows.Reports.Commands.Common.ReportInformation()
            {
                CommissionOverride = report.CommissionOverride,
                CommissionSummary = report.CommissionSummary,
                UnderwritingRequirements = report.UnderwritingRequirements,
                DesignedFor = report.DesignedFor,
                ReportNotes = report.ReportNotes,
                Language = report.Language,
                ReportId = report.ReportId,
                AttachedFiles = Mapper.Map<List<AttachedFileInformation>>(report.AttachedFiles.ToList()),
                ReportOptions = report.ReportOptions.Select(x => assembleurReportInformation.AssemblerReportOptionInformation(x)).ToList()
            };


            if (policy.Portfolio.BusinessCard == null)
            {
                // The current agent comes from currentInformationService rather than from the
                // policy's portfolio, so it need not be the owner checked above.
                var agent = await this.currentInformationService.GetCurrentAgent();
                var defaultBusinessCardInformation = await this._mediator.RequestAsync(new DefaultBusinessCardQuery() { AgentId = agent.AgentId, CodeLangue = LocalizationHelper.GetTwoLetterLanguageFromCulture() });
                if (defaultBusinessCardInformation.Data.BusinessCard != null)
                {
                    var defaultBusinessCardId = defaultBusinessCardInformation.Data.BusinessCard.BusinessCardId;
                    // Loaded by id through this handler's context, so the card attached to the
                    // report is tracked by the same context as the policy.
                    queryResponse.Report.BusinessCard = await dbContext.BusinessCards.FirstOrDefaultAsync(b => b.BusinessCardId == defaultBusinessCardId);
                }
            }
            else
            {
                queryResponse.Report.BusinessCard = policy.Portfolio.BusinessCard;
            }
            // True only when a card was found, either on the portfolio or as the agent's default.
            queryResponse.HasBusinessCard = queryResponse.Report.BusinessCard != null;
            queryResponse.PdfCleanUpMessage = string.Empty;

            // The setting is read on every call. A missing key gives false, and a value other than
            // true or false throws.
            if (Convert.ToBoolean(System.Configuration.ConfigurationManager.AppSettings["Quartz:ReportFileCleanUpEnabled"]))
            {
                // Picks the dated cleanup message when at least one attached file exists, and the
                // no-files message otherwise.
                queryResponse.PdfCleanUpMessage = report.AttachedFiles.Count > 0
                                                      ? this.reportFileHelper.GetPdfCleanUpMessage(policy.Portfolio.ModifiedDate)
                                                      : this.reportFileHelper.GetNoFilesMessage();
            }

            return queryResponse;
        }

        private async Task<Report> SupportOldCase(Policy policy, IFendeVanDbContext dbContext)
        {
            // Passes null ReportInformation, which leaves the contents of the new report to
            // CreateReportCommand's handler.
            var createReportResult = await this._mediator.RequestAsync(new CreateReportCommand() { Policy = policy, ReportInformation = null });
            var report = createReportResult.Data.Report;
            // The report is added to the policy and saved before the option loop, so a failure in
            // the loop leaves it stored.
            policy.Reports.Add(report);
            await dbContext.SaveChangesAsync();

            foreach (var reportOption in report.ReportOptions)
            {
                // Each option costs one lookup by ReportOptionId, so three options run three
                // queries. An unmatched id leaves ReportOption null.
                var option = await dbContext.ReportOptions.FirstOrDefaultAsync(ro => ro.ReportOptionId == reportOption.ReportOptionId);
                // Filled here so HandleAsync's assembleur calls get each option's referenced
                // ReportOption.
                reportOption.ReportOption = option;
            }
            return report;
        }

        #endregion Public Methods and Operators
    }
}
