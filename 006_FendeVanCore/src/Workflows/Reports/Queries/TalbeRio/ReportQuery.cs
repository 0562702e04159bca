/*
 * Loads the data for one policy's TalbeRio report screen. The handler runs a PolicyQuery through
 * the mediator and returns an empty response if it failed. Otherwise it finds or creates the
 * policy's report of the requested type and picks a business card. It then copies policy data,
 * report settings, attachments, options and card fields into the response. GetReport may add a new
 * report and save it before the response is built.
 */
using System.Threading.Tasks;
using FendeVan.Core.Infrastructure.Types.Enums;
using FendeVan.Core.Models;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Models.DatabaseContexts.Factory;
using FendeVan.Core.Workflows.Policies.Queries;
using FendeVan.Core.Workflows.Reports.Commands;
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Workflows.Agents.Queries.Helpers;
using ShortBus;
using System.Linq;
using System.Web;
using System.Data.Entity;
using FendeVan.Core.Workflows.Reports.Common;

namespace FendeVan.Core.Workflows.Reports.Queries.TalbeRio
{
    public class ReportQuery : IAsyncRequest<ReportQueryResponse>
    {
        public int PolicyId { get; set; }
        /// <summary>
        /// Used only when the stored report has no language; the value is also written onto the
        /// report entity.
        /// </summary>
        public Language UILanguage { get; set; }
        /// <summary>
        /// Compared with each stored report's type to pick the report, and when nothing matches a
        /// new report is created.
        /// </summary>
        public ReportType? ReportType { get; set; }
    }

    public class ReportQueryHandler : IAsyncRequestHandler<ReportQuery, ReportQueryResponse>
    {
        private readonly IFendeVanDbContextFactory _dbContextFactory;
        private readonly IMediator _mediator;
        private readonly IAgentQueryHelper _agentQueryHelper;

        public ReportQueryHandler(IFendeVanDbContextFactory dbContextFactory, IMediator mediator,
            IAgentQueryHelper agentQueryHelper)
        {
            _dbContextFactory = dbContextFactory;
            _mediator = mediator;
            _agentQueryHelper = agentQueryHelper;
        }

        [Logging]
        public virtual async Task<ReportQueryResponse> HandleAsync(ReportQuery query)
        {
            // The report lookup, both card lookups and any new report all go through this one
            // context.
            var dbContext = _dbContextFactory.Get(SchemaName.Default);
            var response = new ReportQueryResponse();

            var caseQueryResponse = await _mediator.RequestAsync<PolicyQueryResponse>(new PolicyQuery()
            {
                PolicyId = query.PolicyId
            });

            // A failed policy query ends the request before any report is read or created.
            if (caseQueryResponse.HasException())
            {
                return response;
            }

            // Runs only after the policy query has succeeded, so caseQueryResponse.Data is present.
            var report = await GetReport(dbContext, caseQueryResponse.Data.PolicyId, query.ReportType);

            // The portfolio's own business card is preferred.
            var card = await dbContext.Portfolios.Where(p => p.PortfolioId == caseQueryResponse.Data.PortfolioId)
            .Select(p => p.BusinessCard).FirstOrDefaultAsync();

            if (card == null)
            {
                // Without a portfolio card, the agent is resolved from the current HTTP user's
                // name and that agent's card marked DefaultCard is used; this lookup may also
                // return null.
                var agentInformation = await _agentQueryHelper.AgentFromCodeAsync(HttpContext.Current.User.Identity.Name);
                card = await dbContext.BusinessCards.FirstOrDefaultAsync(b =>
                    b.AgentId == agentInformation.AgentId && b.DefaultCard);
            }

            // On failure the empty response is returned.
            if (caseQueryResponse.HasException())
            {
                return response;
            }

            response.PortfolioId = caseQueryResponse.Data.PortfolioId;
            response.PolicyId = caseQueryResponse.Data.PolicyId;
            response.PolicyProductCode = caseQueryResponse.Data.PolicyProductCode;
            response.DateCreated = caseQueryResponse.Data.DateCreated;
            response.Description = caseQueryResponse.Data.Description;
            response.PaymentMode = caseQueryResponse.Data.PaymentMode;
            response.CalcResultsAreUpToDate = caseQueryResponse.Data.CalcResultsAreUpToDate;
            response.ExistsInSnapshotContext = caseQueryResponse.Data.ExistsInSnapshotContext;
            // Starts false and becomes true only in the card branch below.
            response.HasBusinessCard = false;
            report.Language = report.Language ?? query.UILanguage;

            // Attached files and options are projected into plain info objects; option values are
            // stored as text, so "True" maps to true while "yes" or an empty value maps to false.
            response.Report = new ReportInformation
            {
                //defaulted properties
                CommissionOverride = report.CommissionOverride,
                CommissionSummary = report.CommissionSummary,
                UnderwritingRequirements = report.UnderwritingRequirements,
                DesignedFor = report.DesignedFor,
                Language = report.Language,
                ReportId = report.ReportId,

                AttachedFiles = report.AttachedFiles.Select(x => new AttachedFileInformation
                {
                    ReportFileId = x.ReportFileId,
                    FileName = x.FileName,
                    FileSize = x.FileSize,
                    FileType = x.FileType,
                    File = x.File,
                }).ToList(),

                ReportOptions = report.ReportOptions.Select(x => new ReportOptionInformation()
                {
                    ReportOptionId = x.ReportOptionId,
                    Value = x.Value.ToLower() == "true",
                    DefaultValue = x.ReportOption.DefaultValue,
                    IsEditable = x.ReportOption.IsEditable,
                    ReportOptionKey = x.ReportOption.ReportOptionKey,
                    ReportOptionType = x.ReportOption.ReportOptionType,
                    SortOrder = x.ReportOption.SortOrder
                }).ToList()
            };
            // A found card goes both into Report.BusinessCard and into the flat fields of the
            // response.
            if (card != null)
            {
                response.Report.BusinessCard = card;
                response.HasBusinessCard = true;
                response.AgentId = card.AgentId;
                response.BusinessCardId = card.BusinessCardId;
                response.BusinessPhone = card.BusinessPhone;
                response.BusinessPhoneExt = card.BusinessPhoneExt;
                response.CellPhone = card.CellPhone;
                response.Company = card.Company;
                response.Email = card.Email;
                response.Fax = card.Fax;
                response.FirstName = card.FirstName;
                response.LastName = card.LastName;
                response.Title = card.Title;
            }


            return response;
        }

        /// <summary>
        /// Returns the policy's first report of the requested type, creating and saving one through
        /// CreateReportCommand when none exists.
        /// </summary>
        private async Task<Report> GetReport(IFendeVanDbContext dbContext, int policyId, ReportType? reportType)
        {
            // Takes the requested policy; a null policy throws on the next line.
            var policy = await dbContext.Policies.FirstOrDefaultAsync(p => p.PolicyId == policyId);

            // Reports are read from the policy's navigation collection after the policy is loaded.
            var report = policy.Reports.FirstOrDefault(r => r.ReportType == reportType);

            if (report == null)
            {
                //Generate a new report
                var createReportResponse = await _mediator.RequestAsync<CreateReportCommandResponse>(new CreateReportCommand()
                {
                    Policy = policy
                });
                report = createReportResponse.Data.Report;
                // The new report is added and saved before its options are touched, so its rows
                // are written first.
                dbContext.Reports.Add(report);
                await dbContext.SaveChangesAsync();

                // Each new option gets its ReportOption definition loaded by id, because
                // HandleAsync reads DefaultValue, IsEditable, key, type and sort order through it
                // when mapping options.
                foreach (var reportOption in report.ReportOptions)
                {
                    var thisReportOption = await dbContext.ReportOptions.FirstOrDefaultAsync(ro => ro.ReportOptionId == reportOption.ReportOptionId);
                    reportOption.ReportOption = thisReportOption;
                }
            }

            return report;
        }
    }
}
