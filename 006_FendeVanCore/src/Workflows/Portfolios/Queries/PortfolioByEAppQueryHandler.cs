/*
 * Resolves the portfolio an EApp belongs to, through matching async and sync entry points that
 * follow one flow. The default context is searched first, and a hit returns the linked portfolio.
 * On a miss the snapshot schema is checked: a snapshot match yields an error message and no
 * portfolio, and no match anywhere throws. Debug log lines trace the context, the id and the
 * result.
 */
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using log4net;
using System.Reflection;
using System.Threading.Tasks;
using FendeVan.Core.Models;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.Messages;
using ShortBus;
using System;

namespace FendeVan.Core.Workflows.Portfolios.Queries
{
    [Bind]
    public class PortfolioByEAppQueryHandler : IAsyncRequestHandler<PortfolioByEAppQuery, PortfolioByEAppQueryResponse>, IRequestHandler<PortfolioByEAppQuery, PortfolioByEAppQueryResponse>
    {
        private readonly IFendeVanDbContextFactory _dbContextFactory;
        /// <summary>
        /// The logger is named after the declaring type of the running constructor, which is this
        /// class.
        /// </summary>
        private readonly ILog _log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public PortfolioByEAppQueryHandler(IFendeVanDbContextFactory dbContextFactory)
        {
            _dbContextFactory = dbContextFactory;
        }

        public async Task<PortfolioByEAppQueryResponse> HandleAsync(PortfolioByEAppQuery query)
        {
            _log.Debug("_dbContextFactory:" + _dbContextFactory);
            var dbContext = _dbContextFactory.Get();

            _log.Debug("query.EAppId:" + query.EAppId);
            // FirstOrDefault takes a single link row even if several share the EAppId, and the
            // portfolio is then reached through that row's Portfolio navigation property.
            var portfolioEApp = await dbContext.PortfolioEApps.FirstOrDefaultAsync(eapp => eapp.EAppId == query.EAppId);
            if (portfolioEApp == null)
            {
                // When EApp is found in DbSnapshot but not in DbCommon
                // this is an unexpected occurrence,
                // but will be handled (which is actually, just to return a message, not throw an exception).
                var dbSnapshotContext = _dbContextFactory.Get(SchemaName.dbSnapshot);
                var portfolioExistsInSnapshot = await dbSnapshotContext.PortfolioEApps.AnyAsync(eapp => eapp.EAppId == query.EAppId);
                if (!portfolioExistsInSnapshot)
                {
                    // When the EApp is absent from both stores, the request fails with an
                    // exception rather than a message, so callers must handle it.
                    throw new Exception($"No portfolio holds the EApp Id : {query.EAppId}");

                }

                // Portfolio is left null here, so the error message is the only signal that
                // separates this case from a found portfolio.
                return new PortfolioByEAppQueryResponse
                {
                    Messages = new List<Message>{new Message("NoPortfolioInCommonDb", MessageSeverity.Error, "Portfolio was found in snapshot, but not in common.") }
                };
            }
            var portfolioByEAppQueryResponse = new PortfolioByEAppQueryResponse();
            portfolioByEAppQueryResponse.Portfolio = portfolioEApp.Portfolio;
            _log.Debug("portfolioEApp.Portfolio" + portfolioEApp.Portfolio);
            return portfolioByEAppQueryResponse;
        }

        /// <summary>
        /// Blocking twin of HandleAsync with the same lookup order and outcomes; the two methods
        /// must change together so that both dispatch paths behave alike.
        /// </summary>
        public PortfolioByEAppQueryResponse Handle(PortfolioByEAppQuery query)
        {
            _log.Debug("_dbContextFactory:" + _dbContextFactory);
            var dbContext = _dbContextFactory.Get();

            _log.Debug("query.EAppId:" + query.EAppId);
            var portfolioEApp = dbContext.PortfolioEApps.FirstOrDefault(eapp => eapp.EAppId == query.EAppId);
            if (portfolioEApp == null)
            {
                // When EApp is found in DbSnapshot but not in DbCommon
                // this is an unexpected occurrence,
                // but will be handled (which is actually, just to return a message, not throw an exception).
                var dbSnapshotContext = _dbContextFactory.Get(SchemaName.dbSnapshot);
                // Any only tests for existence, without loading the snapshot row.
                var portfolioExistsInSnapshot = dbSnapshotContext.PortfolioEApps.Any(eapp => eapp.EAppId == query.EAppId);
                if (!portfolioExistsInSnapshot)
                {
                    throw new Exception($"No portfolio holds the EApp Id : {query.EAppId}");

                }

                return new PortfolioByEAppQueryResponse
                {
                    Messages = new List<Message> { new Message("NoPortfolioInCommonDb", MessageSeverity.Error, "Portfolio was found in snapshot, but not in common.") }
                };
            }
            var portfolioByEAppQueryResponse = new PortfolioByEAppQueryResponse();
            portfolioByEAppQueryResponse.Portfolio = portfolioEApp.Portfolio;
            _log.Debug("portfolioEApp.Portfolio" + portfolioEApp.Portfolio);
            return portfolioByEAppQueryResponse;
        }
    }
}
