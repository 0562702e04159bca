/*
 * Loads one portfolio from the snapshot database for synchronization and returns it in a response
 * that carries a sync status and messages. It first checks that the portfolio id exists, then asks
 * a mediator query to eager-load the portfolio with its agent, handing that query the same
 * database context. A missing portfolio and any exception raised inside the try block do not
 * propagate. Both become a Failed status with the same technical-error message, so a caller tells
 * success from failure by the status and not by catching.
 */
using System.Reflection;
using System.Data.Entity;
using System.Threading.Tasks;
using log4net;
using ShortBus;
using FendeVan.Core.Models.Messages;
using FendeVan.Shared.Infrastructure.Extensions;
using FendeVan.Core.Infrastructure.Types.Enums;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Models.DatabaseContexts.Factory;
using FendeVan.Core.Workflows.Persistence.Queries;
using FendeVan.Core.Workflows.Synchronization.Commands;

namespace FendeVan.Core.Workflows.Synchronization.Helpers
{
    [Bind(typeof(ISyncGetPortfolioHelper))]
    public class SyncGetPortfolioHelper : ISyncGetPortfolioHelper
    {
        private readonly IFendeVanDbContextFactory _dbContextFactory;
        /// <summary>
        /// Logger named after the declaring type, found through reflection.
        /// </summary>
        private readonly ILog _log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        private readonly IMediator _mediator;

        public SyncGetPortfolioHelper(IMediator mediator, IFendeVanDbContextFactory dbContextFactory)
        {
            _mediator = mediator;
            _dbContextFactory = dbContextFactory;
        }

        public async Task<SyncGetPortfolioCommandResponse> GetSyncPortfolio(SyncGetPortfolioCommand command)
        {
            var commandResponse = new SyncGetPortfolioCommandResponse();

            try
            {
                _log.DebugFormat("Get remote portfolioId : {0}", command.PortfolioId);
                // This context is passed into the eager-load query below, so the existence check
                // and the load read through the same context instance.
                var dbContext = _dbContextFactory.Get<ISnapshotDbContext>();

                // A cheap existence check runs before the heavier eager load, so an unknown id
                // fails here without running the query.
                var doesCaseExistsTask = await dbContext.Portfolios.AnyAsync(x => x.PortfolioId == command.PortfolioId);

                if (!doesCaseExistsTask)
                {
                    // Logged as an error although nothing was thrown; the response gets the same
                    // message as the exception path.
                    _log.ErrorFormat("An exception has occurred while retrieving portfolioId : {0}", command.PortfolioId);
                    commandResponse.Messages.Add(new Message("Sync error", MessageSeverity.Error, "Synchronization_TechnicalError"));
                    commandResponse.SyncStatus = SynchronizationStatus.Failed;
                    return commandResponse;
                }

                _log.DebugFormat("Successfully retrieved portfolioId id: {0}", command.PortfolioId);
                // Any exception raised by this request lands in the catch below and becomes a
                // Failed response.
                var eagerLoadPortfolioByIdQueryResponse = await _mediator.RequestThrowAsync(new EagerLoadPortfolioEntityQuery
                {
                    PortfolioId = command.PortfolioId,  
                    SourceDbContext = dbContext,
                    IncludeAgent = true
                }
                );

                // Portfolio is set only on this path; every failure return leaves it at the
                // response's default.
                commandResponse.Portfolio = eagerLoadPortfolioByIdQueryResponse.Portfolio;
                commandResponse.SyncStatus = SynchronizationStatus.Success;
                return commandResponse;
            }
            catch (System.Exception exception)
            {
                // The exception object goes to the logger, but the caller only gets the generic
                // technical-error message.
                _log.Error(string.Format("An unhandled exception has occurred while retrieving portfolioId: {0}",command.PortfolioId), exception);
                commandResponse.SyncStatus = SynchronizationStatus.Failed;
                commandResponse.Messages.Add(new Message("Sync error", MessageSeverity.Error, "Synchronization_TechnicalError"));
                return commandResponse;
            }
        }
    }
}
