/*
 * Handles the local side of portfolio synchronization. It looks up stored portfolios for the
 * current agent, lists the agent's owned portfolios for display, and pulls a single portfolio from
 * the server into the local database. A download needs a desktop token whose hash is valid and
 * whose hard expiration has not passed. The case is then posted to the server, and the response is
 * handed to the set-portfolio helper for saving. Failures at each stage are reported as a
 * SynchronizationStatus rather than thrown, except for errors raised outside the guarded calls.
 */
using System;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Core.Engines.Synchronization.Requests;
using FendeVan.Core.Helpers;
using FendeVan.Core.Models;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Models.DatabaseContexts.Factory;
using FendeVan.Core.Repositories.Services;
using FendeVan.Core.Workflows.Synchronization.Commands;
using FendeVan.Core.Workflows.Synchronization.Queries;
using FendeVan.Shared.Exceptions;
using FendeVan.Core.Infrastructure.Helpers;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Infrastructure.Types.Enums;
using FendeVan.Core.Workflows.DesktopTokens.Queries.Helpers;
using log4net;

namespace FendeVan.Core.Workflows.Synchronization.Helpers
{
    [Bind]
    public class SynchronizationLocalHelper : ISynchronizationLocalHelper
    {
        private readonly IFendeVanDbContextFactory _dbContextFactory;
        private readonly ICurrentInformationService _currentInformationService;
        private readonly IHttpCommunicationHelper _httpCommunicationHelper;
        private readonly IDesktopTokenQueryHelper _desktopTokenQueryHelper;
        private readonly ISyncSetPortfolioHelper _syncSetPortfolioHelper;
        private readonly ISyncPortfolioDisplayInfoHelper _syncPortfolioDisplayInfoHelper;
        private readonly IDateTimeHelper _dateTimeHelper;
        private readonly ILog _log = LogManager.GetLogger(typeof(SynchronizationLocalHelper));

        public SynchronizationLocalHelper(IFendeVanDbContextFactory dbContextFactory, ICurrentInformationService currentInformationService, IHttpCommunicationHelper httpCommunicationHelper, IDesktopTokenQueryHelper desktopTokenQueryHelper, ISyncSetPortfolioHelper syncSetPortfolioHelper, ISyncPortfolioDisplayInfoHelper syncPortfolioDisplayInfoHelper, IDateTimeHelper dateTimeHelper)
        {
            _dbContextFactory = dbContextFactory;
            _currentInformationService = currentInformationService;
            _httpCommunicationHelper = httpCommunicationHelper;
            _desktopTokenQueryHelper = desktopTokenQueryHelper;
            _syncSetPortfolioHelper = syncSetPortfolioHelper;
            _syncPortfolioDisplayInfoHelper = syncPortfolioDisplayInfoHelper;
            _dateTimeHelper = dateTimeHelper;
        }

        public async Task<Portfolio> GetLocalPortfolio(int? portfolioServerId, SynchronizationType synchronizationType)
        {
            // A missing id returns before the agent is loaded or the database is touched.
            if (portfolioServerId == null)
            {
                return null;
            }

            var agent = await _currentInformationService.GetCurrentAgent();

            _log.Debug($"Get local portfolio with server id {portfolioServerId}");

            var dbContext = _dbContextFactory.Get<ISnapshotDbContext>();

            // The id is read differently by direction: for RemoteToLocal it is matched against the
            // stored server id, otherwise against the local primary key. Both lookups are limited
            // to the current agent and yield null when nothing matches.
            if (synchronizationType == SynchronizationType.RemoteToLocal)
            {
                return await dbContext.Portfolios
                    .FirstOrDefaultAsync(x => x.PortfolioServerId == portfolioServerId && x.AgentId == agent.AgentId);
            }
            else
            {
                return await dbContext.Portfolios
                    .FirstOrDefaultAsync(x => x.PortfolioId == portfolioServerId && x.AgentId == agent.AgentId);
            }
        }

        public async Task<System.Collections.Generic.IList<Models.Synchronization.SyncPortfolioDisplayInformation>> GetAllLocalPortfolios()
        {
            // Loaded outside the try block, so a failure here propagates to the caller instead of
            // becoming an empty list.
            var agent = await _currentInformationService.GetCurrentAgent();
            try
            {
                // Only portfolios owned by the current agent are requested.
                var queryResult = await _syncPortfolioDisplayInfoHelper.GetSyncPortfolioDisplayInformation(new SyncPortfolioDisplayInfoQuery
                {
                    AgentCode = agent.Code,
                    IsOwnerOnly = true,
                });

                return queryResult.DisplayInformations.ToList();
            }
            catch (Exception ex)
            {
                // Any query failure is logged and turned into an empty list, which callers cannot
                // tell apart from the agent having no portfolios.
                _log.Error("Failed to retrieve local portfolios", ex);
                return new System.Collections.Generic.List<Models.Synchronization.SyncPortfolioDisplayInformation>();
            }
        }

        public async Task<SynchronizationStatus> SetLocalPortfolio(int portfolioServerId)
        {
            // Token checks run before any network call, so a missing or hash-invalid token never
            // reaches the server.
            var authToken = await GetAuthToken();
            if (authToken == null)
            {
                return SynchronizationStatus.InvalidToken;
            }

            // The comparison is strictly greater, so a token exactly at its hard limit still
            // passes; the time comes from the injected clock helper.
            if (_dateTimeHelper.GetUtcNow() > authToken.ExpirationDateHardLimit)
            {
                return SynchronizationStatus.InvalidTokenDate;
            }

            SyncGetPortfolioCommandResponse syncResult;
            try
            {

                var syncCaseRequest = new SyncCaseRequest
                {
                    PortfolioId = portfolioServerId,
                    AgentCode = authToken.AgentCode
                };
                // The token hash authenticates the call. Only CommunicationException is mapped to
                // ConnectionFailed, and any other exception from the request propagates.
                syncResult = await _httpCommunicationHelper.PostAsJsonAndReadAsyncWithFallback<SyncGetPortfolioCommandResponse>(authToken.Hash, "api/getcase", syncCaseRequest);
            }
            catch (CommunicationException)
            {
                return SynchronizationStatus.ConnectionFailed;
            }

            // A server-side failure status is passed through unchanged and nothing is written
            // locally.
            if (syncResult.SyncStatus != SynchronizationStatus.Success)
            {
                return syncResult.SyncStatus;
            }

            try
            {
                // The downloaded portfolio, its related entities and mapping identifiers are saved
                // under the token's agent code, with SetPortfolioServerId turned off.
                var setPortfolioResult = await _syncSetPortfolioHelper.SetSyncPortfolio(new SyncSetPortfolioCommand
                {
                    Portfolio = syncResult.Portfolio,
                    AdditionalEntities = syncResult.AdditionalEntities,
                    SetPortfolioServerId = false,
                    PortfolioEntities = syncResult.PortfolioEntities,
                    MappingIdentifiers = syncResult.MappingIdentifiers,
                    AgentCode = authToken.AgentCode
                });

                // A failed save reports the save status. Otherwise the download's status is
                // returned, which is Success at this point.
                return setPortfolioResult.SyncStatus != SynchronizationStatus.Success 
                    ? setPortfolioResult.SyncStatus 
                    : syncResult.SyncStatus;
            }
            catch (Exception exception)
            {
                // Exceptions while saving are logged and fall through to
                // DatabaseCommunicationFailed below.
                _log.Error($"Setting the local policy to remote return exceptions, {exception}");
            }

            return SynchronizationStatus.DatabaseCommunicationFailed;
        }

        private async Task<Core.Models.DesktopToken> GetAuthToken()
        {
            var desktopTokenInformation = await _desktopTokenQueryHelper.GetOnlyDesktopTokenAsync();

            // Returns the token only when the hash check explicitly passed; a null result and a
            // false flag both yield null, which SetLocalPortfolio reports as InvalidToken.
            return desktopTokenInformation?.ExpirationDateHashValid == true ? desktopTokenInformation.DesktopToken : null;
        }
    }
}
