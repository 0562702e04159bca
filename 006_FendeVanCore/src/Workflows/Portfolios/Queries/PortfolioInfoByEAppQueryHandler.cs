/*
 * Gathers two facts about an EApp without failing when it is missing. The first is the case
 * description, taken from the name of the linked portfolio in the default context. The second is
 * whether a link row exists in the snapshot context. The two lookups are independent, so either
 * result can be empty while the other is set.
 */
using System.Data.Entity;
using log4net;
using System.Reflection;
using System.Threading.Tasks;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Models.DatabaseContexts.Factory;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Shared.Infrastructure.Workflows.Portfolios.Queries;
using ShortBus;

namespace FendeVan.Core.Workflows.Portfolios.Queries
{
    [Bind]
    public class PortfolioInfoByEAppQueryHandler : IAsyncRequestHandler<PortfolioInfoByEAppQuery, PortfolioInfoByEAppQueryResponse>
    {
        private readonly IFendeVanDbContextFactory _dbContextFactory;
        private readonly ILog _log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public PortfolioInfoByEAppQueryHandler(IFendeVanDbContextFactory dbContextFactory)
        {
            _dbContextFactory = dbContextFactory;
        }

        public async Task<PortfolioInfoByEAppQueryResponse> HandleAsync(PortfolioInfoByEAppQuery query)
        {
            _log.Debug("_dbContextFactory:" + _dbContextFactory);
            var dbContext = _dbContextFactory.Get();
            var dbSnapshotContext = _dbContextFactory.Get<ISnapshotDbContext>();

            var portfolioEApp = await dbContext.PortfolioEApps.FirstOrDefaultAsync(eapp => eapp.EAppId == query.EAppId);

            // The description stays an empty string, never null, when no link row or no portfolio
            // is found.
            var caseDescription = string.Empty;
            if (portfolioEApp != null)
            {
                // The portfolio is fetched by a second query on the link's PortfolioId rather than
                // through a navigation property.
                var portfolioDomainEntity = await dbContext.Portfolios
                    .FirstOrDefaultAsync(p => p.PortfolioId == portfolioEApp.PortfolioId);
                if (portfolioDomainEntity != null)
                {
                    caseDescription = portfolioDomainEntity.Name;
                }
            }

            _log.Debug("query.EAppId:" + query.EAppId);
            var portfolioEAppSnapshot = await dbSnapshotContext.PortfolioEApps.FirstOrDefaultAsync(eapp => eapp.EAppId == query.EAppId);
            // Only whether the row exists is kept; the snapshot row itself is discarded.
            var snapshotExistingPortfolioEApp = portfolioEAppSnapshot != null;

            var response = new PortfolioInfoByEAppQueryResponse
            {
                PortfolioExistsInSnapshot = snapshotExistingPortfolioEApp,
                CaseDescription = caseDescription
            };
            return response;
        }
    }
}
