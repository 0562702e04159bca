/*
 * Builds a PortfolioQueryResponse for one portfolio by loading a policy together with its
 * portfolio and agent, then adding whether illustration results exist for that policy, whether the
 * portfolio is present in the snapshot database, and whether the current agent owns it.
 * HandleAsync and Handle follow the same steps and fill the same fields. The async version runs
 * the illustration check and the snapshot lookup at the same time, while the sync version runs
 * them one after the other. When no policy matches the portfolio id, both return a response
 * holding only an error message, with all other fields left at their defaults.
 */
using System;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using AutoMapper;
using FendeVan.Core.Models;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Models.DatabaseContexts.Factory;
using FendeVan.Core.Repositories.Services;
using FendeVan.Core.Tools.Interfaces;
using FendeVan.Core.Workflows.Illustration.Queries;
using FendeVan.Core.Workflows.Policies.Queries;
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Models.Messages;
using ShortBus;

namespace FendeVan.Core.Workflows.Portfolios.Queries
{
    /// <summary>
    /// Query handler for <see cref="PortfolioQuery"/>.
    /// </summary>
    [Bind]
    public class PortfolioQueryHandler : IAsyncRequestHandler<PortfolioQuery, PortfolioQueryResponse>, IRequestHandler<PortfolioQuery, PortfolioQueryResponse>
    {
        /// <summary>
        /// Supplies both database contexts: the default one for policies and the snapshot one,
        /// fetched through Get&lt;ISnapshotDbContext&gt;.
        /// </summary>
        private readonly IFendeVanDbContextFactory _dbContextFactory;
        /// <summary>
        /// Used only to send IllustrationResponseExistsQuery, which reports whether calculation
        /// results exist for the policy.
        /// </summary>
        private readonly IMediator _mediator;
        private readonly ICurrentInformationService _currentInformationService;
        /// <summary>
        /// Provides the case name used when the portfolio has no name of its own.
        /// </summary>
        private readonly IIllustrationResourceTool _illustrationResourceTool;

        /// <summary>
        /// Constructor to create an instance of query handler for <see cref="PortfolioQuery"/>.
        /// </summary>
        /// <param name="dbContextFactory">The database context factory instance.</param>
        /// <param name="mediator">The mediator instance.</param>
        /// <param name="currentInformationService">The current information service.</param>
        /// <param name="illustrationResourceTool">The illustration resource service.</param>
        public PortfolioQueryHandler(IFendeVanDbContextFactory dbContextFactory, IMediator mediator,
            ICurrentInformationService currentInformationService, IIllustrationResourceTool illustrationResourceTool)
        {
            _currentInformationService = currentInformationService;
            _illustrationResourceTool = illustrationResourceTool;
            _dbContextFactory = dbContextFactory;
            _mediator = mediator;
        }

        /// <summary>
        /// To retrieve the <see cref="Portfolio"/> data.
        /// </summary>
        /// <param name="query">The query containing portfolio id parameters.</param>
        /// <returns>A <see cref="PortfolioQueryResponse"/></returns>
        [Logging]
        public virtual async Task<PortfolioQueryResponse> HandleAsync(PortfolioQuery query)
        {
            // Two separate contexts are used: policy data comes from the main database, and only
            // the existence check runs against the snapshot database.
            var dbContext = _dbContextFactory.Get();
            var snapshotContext = _dbContextFactory.Get<ISnapshotDbContext>();
            var queryResponse = new PortfolioQueryResponse();

            // Only the first policy of the portfolio is read, and the query applies no ordering.
            // The Include loads Portfolio and its Agent in the same query, because later lines
            // read Portfolio.Name, Portfolio.AgentId and Agent names from this one entity.
            var policyEntity = await dbContext.Policies.Where(p => p.PortfolioId == query.PortfolioId)
                .Include(p => p.Portfolio.Agent).FirstOrDefaultAsync();

            // No matching policy stops the handler here, so neither the mediator nor the snapshot
            // database is queried.
            if (policyEntity == null)
            {
                queryResponse.Messages.Add(new Message("ErrorOnCaseQueryAsync", MessageSeverity.Error,
                    nameof(FendeVanResources.PolicyEntityNotFound)));
                return queryResponse;
            }

            // Neither task is awaited on creation, so the mediator request and the snapshot query
            // below run at the same time.
            var illustrationResponseExistsQuery = _mediator.RequestAsync(new IllustrationResponseExistsQuery
            {
                PolicyId = policyEntity.PolicyId
            });

            var caseExistsInSnapshot = snapshotContext.Portfolios.AnyAsync(i =>
                i.PortfolioId == policyEntity.PortfolioId);

            // Both tasks are complete after this await, so the .Result reads that follow return at
            // once.
            await Task.WhenAll(illustrationResponseExistsQuery, caseExistsInSnapshot);

            var calcResultsAreAvailable = illustrationResponseExistsQuery.Result.Data.IllustrationResponseExists;

            // The current agent is needed only for the IsOwner comparison further down.
            var currentAgent = await _currentInformationService.GetCurrentAgent();

            queryResponse.PortfolioId = policyEntity.Portfolio.PortfolioId;
            queryResponse.PolicyProductCode = policyEntity.PolicyProductCode;
            queryResponse.IssueStateCode = policyEntity.IssueStateCode;
            queryResponse.DateCreated = policyEntity.Portfolio.CreatedDate;
            // A null, empty or whitespace name such as "   " is replaced by the resource tool's
            // default case name. A name such as "Smith case" is copied unchanged.
            queryResponse.Description = string.IsNullOrWhiteSpace(policyEntity.Portfolio.Name)
                ? _illustrationResourceTool.GetDefaultCaseName()
                : policyEntity.Portfolio.Name;
            queryResponse.AgentId = policyEntity.Portfolio.AgentId;
            queryResponse.PaymentMode = policyEntity.PaymentMode;
            // True when the snapshot database holds a portfolio row with this PortfolioId.
            queryResponse.ExistsInSnapshotContext = caseExistsInSnapshot.Result;
            queryResponse.CalcResultsAreUpToDate = policyEntity.CalcResultsAreUpToDate;
            queryResponse.CalcResultsAreAvailable = calcResultsAreAvailable;
            // A null or whitespace agent first or last name is returned as string.Empty, so
            // neither name field is ever null. For example, "  " becomes "".
            queryResponse.AgentFirstName = !string.IsNullOrWhiteSpace(policyEntity.Portfolio.Agent.FirstName)
                ? policyEntity.Portfolio.Agent.FirstName
                : string.Empty;
            queryResponse.AgentLastName = !string.IsNullOrWhiteSpace(policyEntity.Portfolio.Agent.LastName)
                ? policyEntity.Portfolio.Agent.LastName
                : string.Empty;
            // True only when the agent stored on the portfolio has the same AgentId as the agent
            // returned by the current information service.
            queryResponse.IsOwner = policyEntity.Portfolio.AgentId == currentAgent.AgentId;
            queryResponse.PremiumDiscount = policyEntity.PremiumDiscount;
            queryResponse.IsPremiumDiscountApproved = policyEntity.IsPremiumDiscountApproved;
            queryResponse.PolicyId = policyEntity.PolicyId;

            return queryResponse;
        }

        /// <summary>
        /// To retrieve the <see cref="Portfolio"/> data.
        /// </summary>
        /// <param name="query">The query containing portfolio id parameters.</param>
        /// <returns>A <see cref="PortfolioQueryResponse"/></returns>
        [Logging]
        public virtual PortfolioQueryResponse Handle(PortfolioQuery query)
        {
            // Mirrors HandleAsync step for step, but uses blocking calls throughout, for callers
            // that go through IRequestHandler.
            var dbContext = _dbContextFactory.Get();
            var snapshotContext = _dbContextFactory.Get<ISnapshotDbContext>();
            var queryResponse = new PortfolioQueryResponse();

            var policyEntity = dbContext.Policies.Where(p => p.PortfolioId == query.PortfolioId)
                .Include(p => p.Portfolio.Agent).FirstOrDefault();

            if (policyEntity == null)
            {
                queryResponse.Messages.Add(new Message("ErrorOnCaseQueryAsync", MessageSeverity.Error,
                    nameof(FendeVanResources.PolicyEntityNotFound)));
                return queryResponse;
            }

            // Runs to completion before the snapshot query starts, because nothing here runs at
            // the same time, unlike the async path.
            var illustrationResponseExistsQuery = _mediator.Request(new IllustrationResponseExistsQuery
            {
                PolicyId = policyEntity.PolicyId
            });

            var caseExistsInSnapshot = snapshotContext.Portfolios.Any(i =>
                i.PortfolioId == policyEntity.PortfolioId);
            
            var calcResultsAreAvailable = illustrationResponseExistsQuery.Data.IllustrationResponseExists;

            // Uses the synchronous variant of the current-agent lookup, so the handler awaits no
            // tasks at any point.
            var currentAgent = _currentInformationService.GetCurrentAgentSync();

            queryResponse.PortfolioId = policyEntity.Portfolio.PortfolioId;
            queryResponse.PolicyProductCode = policyEntity.PolicyProductCode;
            queryResponse.IssueStateCode = policyEntity.IssueStateCode;
            queryResponse.DateCreated = policyEntity.Portfolio.CreatedDate;
            queryResponse.Description = string.IsNullOrWhiteSpace(policyEntity.Portfolio.Name)
                ? _illustrationResourceTool.GetDefaultCaseName()
                : policyEntity.Portfolio.Name;
            queryResponse.AgentId = policyEntity.Portfolio.AgentId;
            queryResponse.PaymentMode = policyEntity.PaymentMode;
            queryResponse.ExistsInSnapshotContext = caseExistsInSnapshot;
            queryResponse.CalcResultsAreUpToDate = policyEntity.CalcResultsAreUpToDate;
            queryResponse.CalcResultsAreAvailable = calcResultsAreAvailable;
            queryResponse.AgentFirstName = !string.IsNullOrWhiteSpace(policyEntity.Portfolio.Agent.FirstName)
                ? policyEntity.Portfolio.Agent.FirstName
                : string.Empty;
            queryResponse.AgentLastName = !string.IsNullOrWhiteSpace(policyEntity.Portfolio.Agent.LastName)
                ? policyEntity.Portfolio.Agent.LastName
                : string.Empty;
            queryResponse.IsOwner = policyEntity.Portfolio.AgentId == currentAgent.AgentId;
            queryResponse.PremiumDiscount = policyEntity.PremiumDiscount;
            queryResponse.IsPremiumDiscountApproved = policyEntity.IsPremiumDiscountApproved;
            queryResponse.PolicyId = policyEntity.PolicyId;

            return queryResponse;
        }
    }
}
