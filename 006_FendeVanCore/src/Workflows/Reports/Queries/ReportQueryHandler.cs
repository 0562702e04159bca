/*
 * Builds the report view for a policy. It finds the policy's report of the requested type and, if
 * there is none, creates and saves one. It fetches derived policy fields through PolicyQuery and
 * maps the report, its files and its options into the response. It then resolves the business
 * card: first from the policy's portfolio, otherwise from the current agent's default card. A
 * clean-up message is added only when report file clean-up is enabled in the app settings.
 */
using AutoMapper;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Models.DatabaseContexts.Factory;
using FendeVan.Core.Repositories.Services;
using FendeVan.Core.Workflows.Policies.Queries;
using FendeVan.Core.Workflows.Reports.Commands;
using FendeVan.Core.Workflows.Reports.Common;
using FendeVan.Core.Workflows.Reports.Helpers;
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts.Factory;
using FendeVan.Core.Models.Messages;
using FendeVan.Core.Workflows.BusinessCards.Queries;
using Ninject.Extensions.Logging;
using ShortBus;
using System.Collections.Generic;
using System.Configuration;
using System.Data.Entity;
using System.Threading.Tasks;
using System.Linq;
using System;
using static System.Convert;

namespace FendeVan.Core.Workflows.Reports.Queries
{
    [Bind]
    public class ReportQueryHandler : IAsyncRequestHandler<ReportQuery, ReportQueryResponse>
    {
        private readonly IFendeVanDbContextFactory _dbContextFactory;
        private readonly IMediator _mediator;
        private readonly ICurrentInformationService _currentInformationService;
        private readonly IReportFileHelper _reportFileHelper;

        public ReportQueryHandler(IFendeVanDbContextFactory dbContextFactory, IMediator mediator, ICurrentInformationService currentInformationService, IReportFileHelper reportFileHelper)
        {
            _dbContextFactory = dbContextFactory;
            _mediator = mediator;
            _currentInformationService = currentInformationService;
            _reportFileHelper = reportFileHelper;
        }

        [Logging]
        public virtual async Task<ReportQueryResponse> HandleAsync(ReportQuery query)
        {
            var dbContext = _dbContextFactory.Get();
            var queryResponse = new ReportQueryResponse();

            Policy dbPolicy = await dbContext.Policies.FirstOrDefaultAsync(p => p.PolicyId == query.PolicyId);

            // A null ReportType matches a report whose type is also null.
            var report = dbPolicy.Reports.FirstOrDefault(r => r.ReportType == query.ReportType);

            report = report ?? await SupportOldCase(dbPolicy, dbContext);

            var policyResponse = await _mediator.RequestAsync(new PolicyQuery { PolicyId = dbPolicy.PolicyId });

            // When PolicyQuery reports an exception, the response carries only this error message
            // and none of the fields below are filled.
            if (policyResponse.HasException())
            {
                queryResponse.Messages.Add(new Message("ErrorSpreadsheetQuery", MessageSeverity.Error, "NoCaseEntityFound"));

                return queryResponse;
            }

            // This is true only with two or more coverages of type Coverage, and it feeds the
            // default value of the InternalRateOfReturn option.
            var moreThanOneCoverage = dbPolicy.Coverages.Count(c => c.CoverageType == CoverageType.Coverage) > 1;

            // Ownership is a plain string comparison between the portfolio agent's code and the
            // code in the query.
            queryResponse.IsCaseOwner = dbPolicy.Portfolio.Agent.Code == query.AgentCode;
            queryResponse.PortfolioId = dbPolicy.PortfolioId;
            queryResponse.PolicyId = dbPolicy.PolicyId;
            queryResponse.PolicyProductCode = policyResponse.Data.PolicyProductCode;
            queryResponse.DateCreated = policyResponse.Data.DateCreated;
            queryResponse.Description = policyResponse.Data.Description;
            queryResponse.PaymentMode = policyResponse.Data.PaymentMode;
            queryResponse.CalcResultsAreUpToDate = policyResponse.Data.CalcResultsAreUpToDate;
            queryResponse.ExistsInSnapshotContext = policyResponse.Data.ExistsInSnapshotContext;
            // A report without a language takes the query's UI language. The value is set on the
            // tracked report entity itself, not only in the response.
            report.Language = report.Language ?? query.UILanguage;
            // Option values are stored as strings. Value is true only for "true" in any letter
            // case. DefaultValue is the text of a bool: "True" only for InternalRateOfReturn when
            // moreThanOneCoverage holds, and "False" otherwise. Each option's ReportOption
            // definition must already be loaded here.
            queryResponse.Report = new ReportInformation
            {
                CommissionOverride = report.CommissionOverride,
                CommissionSummary = report.CommissionSummary,
                UnderwritingRequirements = report.UnderwritingRequirements,
                DesignedFor = report.DesignedFor,
                ReportNotes = report.ReportNotes,
                Language = report.Language,
                ReportId = report.ReportId,
                AttachedFiles = Mapper.Map<List<ReportFile>, List<AttachedFileInformation>>(report.AttachedFiles.ToList()),
                ReportOptions =
                        report.ReportOptions
                            .Select(x => new ReportOptionInformation
                            {
                                ReportOptionId = x.ReportOptionId,
                                Value = x.Value.Equals("true", StringComparison.InvariantCultureIgnoreCase),
                                DefaultValue = (moreThanOneCoverage && x.ReportOption.ReportOptionKey == "InternalRateOfReturn").ToString(),
                                IsEditable = x.ReportOption.IsEditable,
                                ReportOptionKey = x.ReportOption.ReportOptionKey,
                                ReportOptionType = x.ReportOption.ReportOptionType,
                                SortOrder = x.ReportOption.SortOrder
                            })
                            .ToList()
            };

            // The portfolio's own card takes precedence. Only when the portfolio has none is the
            // current agent's default card requested, and that card is then reloaded by id from
            // this context.
            if (dbPolicy.Portfolio.BusinessCard == null)
            {
                var currentAgent = await _currentInformationService.GetCurrentAgent();
                var defaultBusinessCardResponse = await _mediator.RequestAsync(new DefaultBusinessCardQuery
                {
                    AgentId = currentAgent.AgentId
                });

                if (defaultBusinessCardResponse.Data.BusinessCard != null)
                {
                    var defaultBusinessCardId = defaultBusinessCardResponse.Data.BusinessCard.BusinessCardId;

                    queryResponse.Report.BusinessCard =
                        await dbContext.BusinessCards.FirstOrDefaultAsync(b => b.BusinessCardId == defaultBusinessCardId);
                }
            }
            else
            {
                queryResponse.Report.BusinessCard = dbPolicy.Portfolio.BusinessCard;
            }

            // This is false when neither the portfolio nor the default-card query yields a card.
            queryResponse.HasBusinessCard = queryResponse.Report.BusinessCard != null;

            queryResponse.PdfCleanUpMessage = string.Empty;

            // Convert.ToBoolean returns false for a missing setting, so the message appears only
            // when the setting is present and true. A value that is not a boolean throws
            // FormatException.
            if (ToBoolean(ConfigurationManager.AppSettings["Quartz:ReportFileCleanUpEnabled"]))
            {
                // With attached files, the message is based on the portfolio's ModifiedDate; with
                // none, the no-files message is used instead.
                queryResponse.PdfCleanUpMessage = report.AttachedFiles.Count > 0
                    ? _reportFileHelper.GetPdfCleanUpMessage(dbPolicy.Portfolio.ModifiedDate)
                    : _reportFileHelper.GetNoFilesMessage();
            }

            return queryResponse;
        }

        // Supports old TalbeRio cases that are missing a report for a given coverage
        private async Task<Report> SupportOldCase(Policy policy, IFendeVanDbContext dbContext)
        {
            // The report is built from the policy with no report information. It is then added to
            // the policy and saved at once.
            var createReportCommand = await _mediator.RequestAsync(new CreateReportCommand
            {
                Policy = policy,
                ReportInformation = null
            });

            var report = createReportCommand.Data.Report;

            policy.Reports.Add(report);

            await dbContext.SaveChangesAsync();

            // Each option's ReportOption definition is loaded by id, so the mapping in HandleAsync
            // can read its key, type, sort order and editability. This costs one query per option.
            foreach (var reportOption in report.ReportOptions)
            {
                var reportOptionItem = await dbContext.ReportOptions
                    .FirstOrDefaultAsync(ro => ro.ReportOptionId == reportOption.ReportOptionId);

                reportOption.ReportOption = reportOptionItem;
            }

            return report;
        }
    }
}
