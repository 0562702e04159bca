/*
 * Decides whether an agent may access a portfolio. An agent is allowed if any one of three checks
 * passes: it owns the portfolio, it appears among delegates linked to the owner, or any of its
 * roles grants the permission named "HO (Home Office)". There are async and synchronous versions
 * of the same logic. The agent-code overloads first resolve the code to an agent, then call the
 * matching id overload, so the rules live in one place per sync mode. Every check reads the IE
 * schema context.
 */
using System;
using System.Data.Entity;
using System.Data.Entity.SqlServer;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using FendeVan.Core.Models;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Repositories.Services;
using FendeVan.Core.Workflows.Portfolios.Queries;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Models;
using FendeVan.Core.Workflows.Agents.Queries.Helpers;
using Constants = FendeVan.Core.Models.Constants;

namespace FendeVan.Core.Workflows.Portfolios.Helpers
{
    [Shared.Infrastructure.Ninject.BindingDefinitions.Bind]

    public class PortfolioAuthorizeHelper : IPortfolioAuthorizeHelper
    {
        private readonly IFendeVanDbContextFactory _dbContextFactory;
        private readonly IAgentQueryHelper _agentQueryHelper;
        private readonly ICurrentInformationService _currentInformationService;

        public PortfolioAuthorizeHelper(IFendeVanDbContextFactory dbContextFactory, IAgentQueryHelper agentQueryHelper, ICurrentInformationService currentInformationService)
        {
            _dbContextFactory = dbContextFactory;
            _agentQueryHelper = agentQueryHelper;
            _currentInformationService = currentInformationService;
        }

        public async Task<bool> IsAuthorize(int portfolioId, int agentId)
        {
            FendeVan.Core.Models.DatabaseContexts.IFendeVanDbContext dbContext = _dbContextFactory.Get(Constants.SchemaName.IE);
            // Only the id and owner are projected, so the full portfolio entity is not loaded.
            var portfolio = await dbContext.Portfolios.Select(p => new { p.PortfolioId, p.AgentId }).FirstOrDefaultAsync(p => p.PortfolioId == portfolioId);
            // A missing portfolio denies access to every agent, home-office users included,
            // because the role check runs only after this point.
            if (portfolio == null)
            {
                return false;
            }

            // Takes rows whose AgentId is the caller and collects each row's Delegate.AgentId in
            // memory. Access is granted if the portfolio owner is among them. Example: caller 5
            // with rows pointing to delegates 7 and 9 may open portfolios owned by 7 or 9.
            var iAmDelegate = dbContext.AgentDelegates.Where(ad => ad.AgentId == agentId).Select(ad => ad.Delegate.AgentId).ToList().Any(id => id == portfolio.AgentId);
            // Follows the caller's roles to their permissions and matches the permission name
            // exactly, so any other spelling does not count as home office.
            var iAmHOUser = dbContext.AgentRoles.Where(ar => ar.AgentId == agentId).SelectMany(ar => ar.Role.RolePermissions).Select(rp => rp.Permission).Any(p => p.Name == "HO (Home Office)");

            // Both queries above have already run by this point, so ownership does not save the
            // database calls.
            return iAmDelegate || portfolio.AgentId == agentId || iAmHOUser;
        }

        public bool IsAuthorizeSync(int portfolioId, int agentId)
        {
            FendeVan.Core.Models.DatabaseContexts.IFendeVanDbContext dbContext = _dbContextFactory.Get(Constants.SchemaName.IE);
            // Same rules as the async IsAuthorize above, using blocking queries; keep the two in
            // step when changing either.
            var portfolio =  dbContext.Portfolios.Select(p => new { p.PortfolioId, p.AgentId }).FirstOrDefault(p => p.PortfolioId == portfolioId);
            if (portfolio == null)
            {
                return false;
            }

            var iAmDelegate = dbContext.AgentDelegates.Where(ad => ad.AgentId == agentId).Select(ad => ad.Delegate.AgentId).ToList().Any(id => id == portfolio.AgentId);
            var iAmHOUser = dbContext.AgentRoles.Where(ar => ar.AgentId == agentId).SelectMany(ar => ar.Role.RolePermissions).Select(rp => rp.Permission).Any(p => p.Name == "HO (Home Office)");

            return iAmDelegate || portfolio.AgentId == agentId || iAmHOUser;
        }

        public async Task<bool> IsAuthorize(int portfolioId, string agentCode)
        {
            // When the code belongs to the signed-in agent, the current-information service
            // supplies the agent. Any other code is looked up through the agent query helper.
            var agent = _currentInformationService.GetAgentCode() == agentCode
                                        ? await _currentInformationService.GetCurrentAgent()
                                        : await _agentQueryHelper.AgentFromCodeAsync(agentCode);

            // The resolved agent's id is passed to the id overload, so the ownership, delegate and
            // home-office rules apply unchanged.
            return await IsAuthorize(portfolioId, agent.AgentId);
        }

        public  bool IsAuthorizeSync(int portfolioId, string agentCode)
        {
            // Blocking counterpart of the async code overload, resolving the agent the same way
            // before the synchronous id check.
            var agent = _currentInformationService.GetAgentCode() == agentCode
                                        ? _currentInformationService.GetCurrentAgentSync()
                                        : _agentQueryHelper.AgentFromCode(agentCode);

            return IsAuthorizeSync(portfolioId, agent.AgentId);
        }
    }
}
