/*
 * Answers whether an agent may act on a portfolio under the case-authority claim rules. It uses
 * the caller's database context when one is given and a factory-made context otherwise.
 */
using FendeVan.Shared.Infrastructure.Configuration;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Models.DatabaseContexts.Factory;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Models.DatabaseContexts;

namespace FendeVan.Core.Workflows.CaseAuthorities.Helpers
{
    [Bind]
    public class CaseAuthorityHelper : ICaseAuthorityHelper
    {
        private readonly IFendeVanDbContextFactory _dbContextFactory;
        private readonly ApplicationConfiguration _applicationConfiguration;

        public CaseAuthorityHelper(IFendeVanDbContextFactory dbContextFactory, ApplicationConfiguration applicationConfiguration)
        {
            _dbContextFactory = dbContextFactory;
            _applicationConfiguration = applicationConfiguration;
        }
        public async Task<bool> IsClaimedByAgent(int portfolioId, int agentId, IFendeVanDbContext inputDbContext = null)
        {
            // With the feature switched off, every agent counts as allowed.
            if (!_applicationConfiguration.CaseAuthorityFeatureEnabled)
            {
                return true;
            }

            var dbContext = inputDbContext ?? _dbContextFactory.Get();
            // True when the agent holds a claim row for the portfolio, whatever the row's age,
            // since no timeout is checked here.
            if (await dbContext.CaseAuthorities.AnyAsync(x => x.PortfolioId == portfolioId && x.AgentId == agentId))
            {
                return true;
            }
            // Otherwise the agent is allowed only when no claim row exists for the portfolio at
            // all.
            return !(await dbContext.CaseAuthorities.AnyAsync(x => x.PortfolioId == portfolioId));
        }
    }
}
