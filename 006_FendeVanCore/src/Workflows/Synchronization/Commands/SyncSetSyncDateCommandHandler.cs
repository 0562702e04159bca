/*
 * Marks a portfolio as synchronised by copying its modified date into its synchronization date,
 * once in the main schema context and once in the snapshot context. Both records are looked up by
 * the command's PortfolioServerId. If either record is missing, or any step throws, the handler
 * returns a Technical_Error status with a Synchronization_TechnicalError message rather than
 * throwing.
 */
using System;
using System.Data.Entity;
using System.Threading.Tasks;
using FendeVan.Core.Models;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Models.DatabaseContexts.Factory;
using FendeVan.Core.Infrastructure.Interceptors;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Infrastructure.Types.Enums;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.Messages;
using log4net;
using ShortBus;

namespace FendeVan.Core.Workflows.Synchronization.Commands
{
    [Bind]
    public class SyncSetSyncDateCommandHandler : IAsyncRequestHandler<SyncSetSyncDateCommand, SyncSetSyncDateCommandResponse>
    {
        #region Variables
        private readonly ILog _log = LogManager.GetLogger(typeof(SyncSetSyncDateCommandHandler));

        /// <summary>
        /// Source of both database contexts; each HandleAsync call asks it for the main schema
        /// context and for the snapshot context.
        /// </summary>
        private readonly IFendeVanDbContextFactory _dbContextFactory;
        #endregion

        #region Constructor
        public SyncSetSyncDateCommandHandler(IFendeVanDbContextFactory dbContextFactory)
        {
            _dbContextFactory = dbContextFactory;
        }
        #endregion

        #region Publics
        [Logging]
        public async Task<SyncSetSyncDateCommandResponse> HandleAsync(SyncSetSyncDateCommand command)
        {
            // Created before the try so every return path, including the catch, fills and returns
            // this same instance.
            SyncSetSyncDateCommandResponse commandResponse = new SyncSetSyncDateCommandResponse();
            try
            {
                var dbContext = _dbContextFactory.Get(SchemaName.FendeVan);
                var dbSnapshotContext = _dbContextFactory.Get<ISnapshotDbContext>();

                _log.DebugFormat("Retrieving common context case server id: {0}", command.PortfolioServerId);
                
                // FirstOrDefaultAsync yields null rather than throwing when no portfolio has this
                // server id, which the check below relies on.
                Portfolio serverPortfolio = await dbContext.Portfolios.FirstOrDefaultAsync(p => p.PortfolioServerId == command.PortfolioServerId);
                _log.DebugFormat("Retrieving snapshot context case server id: {0}", command.PortfolioServerId);
                Portfolio localPortfolioSnapshotEntity = await dbSnapshotContext.Portfolios.FirstOrDefaultAsync(p => p.PortfolioServerId == command.PortfolioServerId);

                // Both copies must exist; returning here leaves both contexts unsaved, so neither
                // side's date changes when only one record is found.
                if (serverPortfolio == null || localPortfolioSnapshotEntity == null)
                {
                    _log.ErrorFormat("The case server id '{0}' was not found.", command.PortfolioServerId);
                    commandResponse.Messages.Add(new Message("SyncSetSyncDate", MessageSeverity.Error, "Synchronization_TechnicalError"));
                    commandResponse.SyncStatus = SynchronizationStatus.Technical_Error;
                    return commandResponse;
                }

                _log.DebugFormat("Setting synchronization dates for case server id: {0}", command.PortfolioServerId);
                // Each record takes its own ModifiedDate, not the current time, so the main and
                // snapshot dates differ whenever their modified dates differ.
                serverPortfolio.SynchronizationDate = serverPortfolio.ModifiedDate;
                localPortfolioSnapshotEntity.SynchronizationDate = localPortfolioSnapshotEntity.ModifiedDate;

                _log.DebugFormat("Synchronization dates have been set on case server id: {0}", command.PortfolioServerId);

                _log.DebugFormat("Saving changes for portfolio server id: {0}", command.PortfolioServerId);
                // The main context is saved first, then the snapshot; Success is set only if
                // neither save throws.
                await dbContext.SaveChangesAsync(true);
                await dbSnapshotContext.SaveChangesAsync(true);
                _log.DebugFormat("Saved changes for portfolio server id: {0}", command.PortfolioServerId);

                commandResponse.SyncStatus = SynchronizationStatus.Success;
                return commandResponse;
            }
            catch (Exception exception)
            {
                // Any exception, including one from either save, gives the caller the same status
                // and message as a missing record; only the log keeps the exception.
                _log.Error(string.Format("An unhandled exception has occurred while setting the synchronization date on case server id: {0}", command.PortfolioServerId), exception);
                commandResponse.Messages.Add(new Message("SyncSetSyncDate", MessageSeverity.Error, "Synchronization_TechnicalError"));
                commandResponse.SyncStatus = SynchronizationStatus.Technical_Error;
                return commandResponse;
            }
        }
        #endregion
    }
}
