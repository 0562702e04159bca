/*
 * Searches portfolios for the connected agent and returns one page of results together with the
 * total match count. HandleAsync picks a database context by the query's source schema and starts
 * from one row per portfolio. When the agent's roles grant the E_App permission, it also appends
 * one row per linked e-application. The combined rows are narrowed by e-app and portfolio filters,
 * which use the agent and delegate ids and the allowed product codes fetched through the mediator.
 * The filtered query is then counted, projected, sorted and paged, and each row on the page is
 * marked with its portfolio's case-authority lock.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Core.Models;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Models.DatabaseContexts.Factory;
using FendeVan.Core.Helpers.PermissionModeHelper;
using FendeVan.Core.Repositories.Services;
using FendeVan.Core.Workflows.PolicyProducts.Queries;
using FendeVan.Core.Workflows.Portfolios.Helpers;
using FendeVan.Shared.Infrastructure;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Shared.Infrastructure.Extensions;
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.AgentDelegates.Queries;
using Z.EntityFramework.Plus;
using ShortBus;
using System.Data.Entity.SqlServer;
using FendeVan.Core.Workflows.Common.Responses;

namespace FendeVan.Core.Workflows.Portfolios.Queries
{
    /// <summary>
    /// Handles SearchPortfolioQuery requests. HandleAsync is the only public entry point; the
    /// private helpers are called from it in a fixed order.
    /// </summary>
    [Bind]
    public class SearchPortfolioQueryHandler : IAsyncRequestHandler<SearchPortfolioQuery, SearchQueryResponse<SearchPortfolioInfo>>
    {
        /// <summary>
        /// Injected collaborators are stored once and only read afterwards. The mediator fetches
        /// delegates and product codes, and the factory supplies a context per source schema.
        /// </summary>
        private readonly IMediator _mediator;
        private readonly IPortfolioHelper _portfolioHelper;
        private readonly ICurrentInformationService _currentInformationService;
        private readonly IPermissionModeHelper _permissionModeHelper;
        private readonly IFendeVanDbContextFactory _dbContextFactory;

        public SearchPortfolioQueryHandler(IMediator mediator, IPortfolioHelper portfolioHelper, ICurrentInformationService currentInformationService, IFendeVanDbContextFactory dbContextFactory, IPermissionModeHelper permissionModeHelper)
        {
            _mediator = mediator;
            _portfolioHelper = portfolioHelper;
            _currentInformationService = currentInformationService;
            _dbContextFactory = dbContextFactory;
            _permissionModeHelper = permissionModeHelper;
        }

        /// <summary>
        /// Common row shape for both the portfolio-only query and the e-app join. Sharing one type
        /// lets the two queries be concatenated and filtered by the same criteria before
        /// projection.
        /// </summary>
        private class SearchPortfolioDto
        {
            public Portfolio Portfolio { get; set; }
            public string CaseName { get; set; }
            public int? EAppId { get; set; }
            public CaseType CaseType { get; set; }
            public int? EAppStatus { get; set; }
            public string ContractId { get; set; }
            public bool HasPolicyEApp { get; set; }
        }

        [Logging]
        public virtual async Task<SearchQueryResponse<SearchPortfolioInfo>> HandleAsync(SearchPortfolioQuery searchPortfolioQuery)
        {
            // All later queries, including the case-authority lookups, run against this one
            // context, so every result comes from the same schema.
            var dbContext = _dbContextFactory.Get(searchPortfolioQuery.SourceSchema);
            
            var query = GetPortfolioQuery(dbContext);

            var agentsIds = await GetAgentsIds(searchPortfolioQuery);

            var productCodes = await GetProductCodes();

            // Without the E_App permission no e-app rows are added and the e-app filters are not
            // applied, so only portfolio rows are searched.
            if (await HasEAppPermission())
            {
                var portfolioEAppQuery = GetPortfolioEAppQuery(dbContext);
               
                // Concatenating before any filter is added means the portfolio criteria added
                // below apply to both the portfolio rows and the e-app rows.
                query = query.Concat(portfolioEAppQuery);
                
                query = AddEAppCriterias(query, searchPortfolioQuery);

            }

            query = AddPortfolioCriterias(query, searchPortfolioQuery, agentsIds, productCodes);
            
            // Counts the filtered query before ordering and paging, so ResultsCount is the total
            // number of matches rather than the page size. The value is read only when the
            // response is built.
            var resultsCount = query.DeferredCount().FutureValue();

            var searchQueryResults = ExecuteSearchQuery(query, searchPortfolioQuery).ToList();

            // Runs after the page is materialized, so only the rows on the current page are
            // checked for locks.
            FillCaseAuthorityInformations(searchQueryResults, searchPortfolioQuery.ConnectedAgentId, dbContext);

            return new SearchQueryResponse<SearchPortfolioInfo>
            {
                Results = searchQueryResults,
                ResultsCount = resultsCount.Value
            };
        }

        /// <summary>
        /// Overwrites the placeholder lock values set in ExecuteSearchQuery. Rows whose portfolio
        /// has no case authority keep agent id 0, DateTime.MinValue and IsDisabled false.
        /// </summary>
        private void FillCaseAuthorityInformations(List<SearchPortfolioInfo> searchQueryResults, int agentId, IFendeVanDbContext dbContext)
        {
            var caseAuthorities = GetCaseAuthoritiesFromPortfolioIds(searchQueryResults.Select(p => p.PortfolioId), dbContext);

            foreach (var caseAuthority in caseAuthorities)
            {
                // Every row sharing a portfolio id gets the same lock. When a portfolio and its
                // e-applications are on one page, every matching row is updated.
                foreach (var sp in searchQueryResults.Where(ca => ca.PortfolioId == caseAuthority.PortfolioId))
                {
                    sp.CaseAuthorityAgentId = caseAuthority.AgentId;
                    sp.CaseAuthorityLastActionDate = caseAuthority.LastActionDate;

                    // A row is disabled when someone else holds the lock. For example, if
                    // connected agent 7 views a portfolio locked by agent 9, IsDisabled is true;
                    // if agent 7 holds the lock, it is false.
                    sp.IsDisabled = agentId != caseAuthority.AgentId;
                }
            }
        }

        private List<Core.Models.CaseAuthority> GetCaseAuthoritiesFromPortfolioIds(IEnumerable<int> portfolioIds, IFendeVanDbContext dbContext)
        {
           // Issues one FirstOrDefault query per portfolio id and drops ids that have no
           // authority, so the list can be shorter than the page.
           return portfolioIds.Select(portfolioId => dbContext.CaseAuthorities.FirstOrDefault(ca => ca.PortfolioId == portfolioId))
                .Where(caseAuthority => caseAuthority != null).ToList();
        }

        /// <summary>
        /// Projects rows into SearchPortfolioInfo, applies the requested sort, then pages. Sorting
        /// comes before Skip/Take so that pages stay consistent.
        /// </summary>
        private static IEnumerable<SearchPortfolioInfo> ExecuteSearchQuery(IQueryable<SearchPortfolioDto> query,
            SearchPortfolioQuery searchPortfolioQuery)
        {
            // Insured names, product code and PolicyId come from the first policy and its first
            // insured. CreationDate is filled from the portfolio's ModifiedDate.
            return query.Select(c => new SearchPortfolioInfo
            {
                PortfolioId = c.Portfolio.PortfolioId,
                CaseAuthorityAgentId = 0,
                CaseAuthorityLastActionDate = DateTime.MinValue,
                CaseName = c.CaseName,
                EAppId = c.EAppId != 0 ? c.EAppId : null,
                CreationDate = c.Portfolio.ModifiedDate,
                Owner = c.Portfolio.Agent.Code == "Guest" ? "-" : ((c.Portfolio.Agent.FirstName ?? string.Empty) + " " + (c.Portfolio.Agent.LastName ?? string.Empty)).Trim(),
                FirstName =
                    c.Portfolio.Policies.Select(p => p.Insureds.FirstOrDefault().Participant.FirstName).FirstOrDefault(),
                LastName = c.Portfolio.Policies.Select(p => p.Insureds.FirstOrDefault().Participant.LastName).FirstOrDefault(),
                PolicyProductCode = c.Portfolio.Policies.Select(p => p.PolicyProductCode).FirstOrDefault(),
                IsOwner = searchPortfolioQuery.IsHomeHoffice || searchPortfolioQuery.ConnectedAgentId == c.Portfolio.AgentId,
                IsDisabled = false,
                CaseType = c.CaseType,
                HasPolicyEApp = c.HasPolicyEApp,
                PolicyId = c.Portfolio.Policies.Select(p => p.PolicyId).FirstOrDefault()
            })
            .DefaultOrderByIf(searchPortfolioQuery, q => q.CreationDate)
            .OrderByIf(searchPortfolioQuery, q => q.CaseName)
            .OrderByIf(searchPortfolioQuery, q => q.FirstName)
            .OrderByIf(searchPortfolioQuery, q => q.LastName)
            .OrderByIf(searchPortfolioQuery, q => q.Owner)
            .OrderByIf(searchPortfolioQuery, q => q.PolicyProductCode)
            .OrderByIf(searchPortfolioQuery, q => q.CaseType)
            .SkipIfNotNullOrZero(searchPortfolioQuery.PageIndex*searchPortfolioQuery.ItemsPerPage)
            .TakeIfNotNull(searchPortfolioQuery.ItemsPerPage);
        }

        /// <summary>
        /// Flattens the permissions of all the current agent's roles and checks for one named
        /// exactly "E_App".
        /// </summary>
        private async Task<bool> HasEAppPermission()
        {
            var roles = (await _currentInformationService.GetCurrentAgent()).Roles;
            var permissions = roles.SelectMany(x => x.Permissions);
            return permissions.Any(x => x.Name == "E_App");
        }

        /// <summary>
        /// The product codes returned here become the allow-list that portfolio rows must match in
        /// AddPortfolioCriterias.
        /// </summary>
        private async Task<List<string>> GetProductCodes()
        {
            var response =
                await
                    _mediator.RequestAsync<IEnumerable<string>>(new PolicyProductCodesQuery
                    {
                        JurisdictionCode = null,
                        ProductVersionCode = null,
                        ProductPermissionMode = _permissionModeHelper.GetPermissionMode()
                    });

            return response.Data.ToList();
        }

        /// <summary>
        /// Builds the set of agent ids whose portfolios the connected agent may see: every delegate
        /// returned for that agent, plus the agent itself.
        /// </summary>
        private async Task<List<int>> GetAgentsIds(SearchPortfolioQuery searchPortfolioQuery)
        {
            var agentsIds = new List<int>();
            var agentDelegatesResponse =
                await
                    _mediator.RequestAsync<AgentDelegatesQueryResponse>(new AgentDelegatesQuery
                    {
                        AgentId = searchPortfolioQuery.ConnectedAgentId
                    });

            if (agentDelegatesResponse.Data.Delegates.Any())
            {
                agentsIds.AddRange(
                    agentDelegatesResponse.Data.Delegates.Select(d => d.AgentId).ToList());
            }

            // The connected agent is always appended, so the list is never empty even when there
            // are no delegates.
            agentsIds.Add(searchPortfolioQuery.ConnectedAgentId);

            return agentsIds;
        }
        /// <summary>
        /// Each AddCriteria call pairs a search field with its filter. All predicates read the
        /// first policy and its first insured, matching what ExecuteSearchQuery displays.
        /// </summary>
        private static IQueryable<SearchPortfolioDto> AddPortfolioCriterias(IQueryable<SearchPortfolioDto> query, SearchPortfolioQuery searchPortfolioQuery, List<int> agentsIds, List<string> productsCode)
        {
            return query.AddCriteria(
                         searchPortfolioQuery.CaseName,
                         c => c.Portfolio.Name.Contains(searchPortfolioQuery.CaseName))
                .AddCriteria(
                         searchPortfolioQuery.FirstName,
                         c =>
                             c.Portfolio.Policies.FirstOrDefault().Insureds.FirstOrDefault().Participant.FirstName.Contains(
                                 searchPortfolioQuery.FirstName))
                .AddCriteria(
                         searchPortfolioQuery.LastName,
                         c =>
                             c.Portfolio.Policies.FirstOrDefault().Insureds.FirstOrDefault().Participant.LastName.Contains(
                                 searchPortfolioQuery.LastName))
                .AddCriteria(
                         searchPortfolioQuery.CreationDate,
                         c =>
                             DbFunctions.TruncateTime(c.Portfolio.CreatedDate) ==
                                 searchPortfolioQuery.CreationDate)
                .AddCriteria(
                         searchPortfolioQuery.PolicyProductCode,
                         c =>
                             c.Portfolio.Policies.FirstOrDefault().PolicyProductCode ==
                                 searchPortfolioQuery.PolicyProductCode)
                .AddCriteria(
                         searchPortfolioQuery.AgentId,
                         c => c.Portfolio.AgentId == searchPortfolioQuery.AgentId)
                .AddCriteria(
                         searchPortfolioQuery.ConnectedAgentId,
                         c => agentsIds.Contains(c.Portfolio.AgentId) || searchPortfolioQuery.IsHomeHoffice)
                          .AddCriteria(
                         productsCode,
                         c =>
                             c.EAppId != null ||
                             productsCode.Contains(c.Portfolio.Policies.FirstOrDefault().PolicyProductCode));
        }

        /// <summary>
        /// Filters on the fields that distinguish e-app rows. Portfolio rows carry
        /// CaseType.Illustration, a null EAppId and status, and an empty ContractId.
        /// </summary>
        private static IQueryable<SearchPortfolioDto> AddEAppCriterias(IQueryable<SearchPortfolioDto> query, SearchPortfolioQuery searchPortfolioQuery)
        {
            return
                query.AddCriteria(
                        searchPortfolioQuery.CaseType,
                        c => c.CaseType == searchPortfolioQuery.CaseType)
                    .AddCriteria(
                        searchPortfolioQuery.EAppId,
                        c => c.EAppId == searchPortfolioQuery.EAppId)
                    .AddCriteria(
                        searchPortfolioQuery.EAppStatus,
                        c => c.EAppStatus == searchPortfolioQuery.EAppStatus)
                    .AddCriteria(
                        searchPortfolioQuery.ContractId,
                        c => c.ContractId == searchPortfolioQuery.ContractId);
        }
        /// <summary>
        /// Yields exactly one Illustration row per portfolio. HasPolicyEApp tells whether any
        /// e-application is linked to it.
        /// </summary>
        private IQueryable<SearchPortfolioDto> GetPortfolioQuery(IFendeVanDbContext dbContext)
        {
            // Both projections set the same members in the same order, which Entity Framework
            // needs in order to combine them into a single SQL union.
            return dbContext.Portfolios.Include(portfolio => portfolio.PortfolioEApps).Select(portfolio => new SearchPortfolioDto
            {
                Portfolio = portfolio,
                CaseName = portfolio.Name,
                EAppId = null,
                CaseType = CaseType.Illustration,
                ContractId = "",
                EAppStatus = null,
                HasPolicyEApp = portfolio.PortfolioEApps.Any()
            }).AsQueryable();
        }
        /// <summary>
        /// The inner join gives one eApp row per PortfolioEApps entry. A portfolio with three
        /// e-applications yields three rows, each pointing at the same Portfolio.
        /// </summary>
        private static IEnumerable<SearchPortfolioDto> GetPortfolioEAppQuery(IFendeVanDbContext dbContext)
        {
            return dbContext.Portfolios.Include(portfolio => portfolio.PortfolioEApps).Join(dbContext.PortfolioEApps, portfolio => portfolio.PortfolioId,
                portfolioEApp => portfolioEApp.PortfolioId, (portfolio, portfolioEApp) => new SearchPortfolioDto
                {
                    Portfolio = portfolio,
                    CaseName = SqlFunctions.StringConvert((double?)(double)portfolioEApp.EAppId),
                    EAppId = (int?)portfolioEApp.EAppId,
                    CaseType = CaseType.eApp,
                    ContractId = "",
                    EAppStatus = null,
                    HasPolicyEApp = portfolio.PortfolioEApps.Any()
                }).AsQueryable();
        }
    }
}
