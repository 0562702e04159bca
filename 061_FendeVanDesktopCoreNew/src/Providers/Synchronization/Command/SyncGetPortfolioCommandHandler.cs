/*
 * Loads one portfolio from the snapshot database for synchronization and always returns a response
 * instead of throwing. The handler first checks that the id exists in the snapshot context. It
 * then sends an EagerLoadPortfolioEntityQuery through the mediator, passing that same context, so
 * the check and the load read from one source. Every failure ends as TechnicalError with an error
 * message, and success ends as Successful with the loaded portfolio attached.
 */
using System;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;

using Common.Logging;

using FendeVan.Core.Engines.UsageMetrics.Constants;
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Core.Infrastructure.Types.Enums;
using FendeVan.Core.Models;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Models.Messages;
using FendeVan.Desktop.CoreNew.Providers.Synchronization.Query;

using ShortBus;
using FendeVan.Shared.Infrastructure.Extensions;
using SyncGetPortfolioCommandResponse = FendeVan.Core.Workflows.Synchronization.Commands.SyncGetPortfolioCommandResponse;

namespace FendeVan.Desktop.CoreNew.Providers.Synchronization.Command
{
    public class SyncGetPortfolioCommandHandler : IAsyncRequestHandler<SyncGetPortfolioCommand, SyncGetPortfolioCommandResponse>
    {
        private readonly IFendeVanDbContextFactory _dbContextFactory;
        private readonly IMediator _mediator;
        private readonly ILog _log = LogManager.GetLogger(typeof(SyncGetPortfolioCommandHandler));
        
        public SyncGetPortfolioCommandHandler( IFendeVanDbContextFactory dbContextFactory, IMediator mediator)
        {
            _dbContextFactory = dbContextFactory;
            _mediator = mediator;
        }

        /// <param name="command">The command.</param>
        /// <returns>Task&lt;CommandResponse&gt;.</returns>
        [Logging, UsageMetric(UsageMetricType.SynchronizeCaseToClient)]
        public async Task<SyncGetPortfolioCommandResponse> HandleAsync( SyncGetPortfolioCommand command)
        {
            // Created before the try so that the catch block can fill in the same response and
            // return it.
            var commandResponse = new SyncGetPortfolioCommandResponse();
            
            try
            {
                _log.DebugFormat("Get remote portfolioId : {0}", command.PortfolioId);
                var dbContext = _dbContextFactory.Get<ISnapshotDbContext>();
                // An unknown id returns early with TechnicalError and a "Sync error" message, and
                // no query is sent. For example, PortfolioId 42 with no matching row gives an
                // empty Portfolio and one message.
                if (!await dbContext.Portfolios.AnyAsync(x => x.PortfolioId == command.PortfolioId))
                {
                    _log.ErrorFormat("An exception has occurred while retrieving portfolioId : {0}",
                            command.PortfolioId);
                    commandResponse.Messages.Add(new Message("Sync error", MessageSeverity.Error));
                    commandResponse.SyncStatus = SynchronizationStatus.TechnicalError;
                    return commandResponse;
                }

                _log.DebugFormat("Successfully retrieved portfolioId id: {0}", command.PortfolioId);

                // The query reuses dbContext as its source and sets IncludeAgent, so the returned
                // portfolio also has its agent data loaded.
                var eagerLoadPortfolioEntityQueryResponse = await _mediator.RequestThrowAsync(
                    new EagerLoadPortfolioEntityQuery
                    {
                        PortfolioId = command.PortfolioId,
                        SourceDbContext = dbContext,
                        IncludeAgent = true
                    });

                commandResponse.Portfolio = eagerLoadPortfolioEntityQueryResponse.Portfolio;

                // Successful is set only after the portfolio has been assigned, so a failure in
                // the query never reports success.
                commandResponse.SyncStatus = FendeVan.Core.Infrastructure.Types.Enums.SynchronizationStatus.Successful;
                    
                return commandResponse;
            }
            catch (Exception ex)
            {
                _log.Error(string.Format("An unhandled exception has occurred while retrieving portfolioId: {0}",
                    command.PortfolioId), ex);
                commandResponse.SyncStatus = SynchronizationStatus.TechnicalError;
                // Unlike the not-found path, this message also carries the full exception text,
                // including the stack trace, for the caller.
                commandResponse.Messages.Add(new Message("Sync error", MessageSeverity.Error, ex.ToString()));
                return commandResponse;
            }
            
        }
    }
}
