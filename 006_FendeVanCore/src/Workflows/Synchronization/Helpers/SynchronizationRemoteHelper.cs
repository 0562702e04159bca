/*
 * Talks to the remote server over HTTP for the agent of the stored desktop token: it reads one
 * case, lists cases, uploads a local case and stamps its synchronization date on the server. Each
 * public method that reaches the server first gets a token through GetAuthToken and rejects it
 * when missing or past its hard expiry. The read methods throw AuthenticationException for this,
 * while the write methods return a SynchronizationStatus instead. SetRemotePortfolio chains the
 * rest: it checks the case exists locally, builds the upload with ISyncGetPortfolioHelper, posts
 * it, calls SetSynchronizationDate, and only then writes the server id and sync date into both the
 * snapshot and common databases.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using FendeVan.Core.Engines.Synchronization.Requests;
using FendeVan.Core.Helpers;
using FendeVan.Core.Models;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Models.DatabaseContexts.Factory;
using FendeVan.Core.Models.Synchronization;
using FendeVan.Core.Workflows.Synchronization.Commands;
using FendeVan.Shared.Exceptions;
using FendeVan.Core.Infrastructure.Helpers;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Infrastructure.Types.Enums;
using FendeVan.Core.Models;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.DesktopTokens.Queries.Helpers;
using log4net;
using System.Collections.Generic;
using System.Data.Entity;
using System.Data.Entity.Migrations;
using System.Linq.Expressions;

namespace FendeVan.Core.Workflows.Synchronization.Helpers
{
    [Bind]
    public class SynchronizationRemoteHelper : ISynchronizationRemoteHelper
    {
        private readonly IFendeVanDbContextFactory _dbContextFactory;
        private readonly IHttpCommunicationHelper _httpCommunicationHelper;
        private readonly IDesktopTokenQueryHelper _desktopTokenQueryHelper;
        private readonly ISyncGetPortfolioHelper _syncGetPortfolioHelper;
        private readonly IDateTimeHelper _dateTimeHelper;
        private readonly ILog _log = LogManager.GetLogger(typeof(SynchronizationRemoteHelper));

        public SynchronizationRemoteHelper(IFendeVanDbContextFactory dbContextFactory, IHttpCommunicationHelper httpCommunicationHelper, 
            IDesktopTokenQueryHelper desktopTokenQueryHelper, ISyncGetPortfolioHelper syncGetPortfolioHelper, IDateTimeHelper dateTimeHelper)
        {
            _dbContextFactory = dbContextFactory;
            _httpCommunicationHelper = httpCommunicationHelper;
            _desktopTokenQueryHelper = desktopTokenQueryHelper;
            _syncGetPortfolioHelper = syncGetPortfolioHelper;
            _dateTimeHelper = dateTimeHelper;
        }

        /// <summary>
        /// Returns null both when no id is given and when the server gives no portfolio, reports
        /// any message, or returns a portfolio of another agent, so callers cannot tell these cases
        /// apart. Token problems throw instead.
        /// </summary>
        public async Task<Portfolio> GetRemotePortfolio(int? portfolioId)
        {
            if (!(portfolioId.HasValue))
            {
                // Case not in database -> Not on server
                return null;
            }

         var token = await GetAuthToken();

            if (token == null)
            {
                throw new System.Security.Authentication.AuthenticationException("Synchronization_ErrorTokenInvalid");
            }
            else
            {
                // The comparison is strict, so a token whose hard limit equals the current UTC
                // time is still accepted. The time comes from the injected helper, not the system
                // clock.
                if (_dateTimeHelper.GetUtcNow() > token.ExpirationDateHardLimit)
                {
                    throw new System.Security.Authentication.AuthenticationException("Synchronization_ErrorTokenExpired");
                }
            }

            var portfolioResponse =
                  await
                      _httpCommunicationHelper.PostAsJsonAndReadAsyncWithFallback<SyncGetPortfolioCommandResponse>(token.Hash, "api/getcase",
                          new SyncCaseRequest { PortfolioId = portfolioId.Value, AgentCode = token.AgentCode });

            // The agent check makes a case id owned by a different agent look the same as a case
            // that does not exist.
            if (portfolioResponse.Portfolio == null || portfolioResponse.Messages.Any() || portfolioResponse.Portfolio.Agent.Code != token.AgentCode)
            {
                // Case with the given Id does not exist or is not owned by the same agent
                return null;
            }

            return portfolioResponse.Portfolio;
        }

        /// <summary>
        /// Throws AuthenticationException for a missing or expired token. Any
        /// CommunicationException from the post is not caught here and reaches the caller.
        /// </summary>
        public async Task<IList<SyncPortfolioDisplayInformation>> GetAllRemotePortfolios()
        {
            var token = await GetAuthToken();

            if (token == null)
            {
                throw new System.Security.Authentication.AuthenticationException("Synchronization_ErrorTokenInvalid");
            }
            else
            {
                if (_dateTimeHelper.GetUtcNow() > token.ExpirationDateHardLimit)
                {
                    throw new System.Security.Authentication.AuthenticationException("Synchronization_ErrorTokenExpired");
                }
            }

            var portfoliosResponse =
                await
                    _httpCommunicationHelper.PostAsJsonAndReadAsyncWithFallback<IList<SyncPortfolioDisplayInformation>>(token.Hash, "api/cases",
                        new SyncCaseDisplayInfoRequest { AgentCode = token.AgentCode, IsOwnerOnly = false });

            // Copies the server's list into a new List before returning it.
            return portfoliosResponse.ToList();
        }

        /// <summary>
        /// Returns the first non-success status met along the way. Local databases are touched only
        /// after both server calls succeed.
        /// </summary>
        public async Task<SynchronizationStatus> SetRemotePortfolio(int portfolioId, int? serverPortfolioId)
        {
            // The existence check runs before the token check, so a missing local case reports
            // LocalCaseNotFound even when no token is stored. This context is disposed before any
            // network call.
            using (var caseDbContext = _dbContextFactory.Get<ISnapshotDbContext>())
            {
                var caseExists = await caseDbContext.Portfolios.AnyAsync(x => x.PortfolioId == portfolioId);

                if (!caseExists)
                {
                    _log.Error($"Could not set remote case. Case with ID {portfolioId} does not exist.");
                    return SynchronizationStatus.LocalCaseNotFound;
                }
            }

            var token = await GetAuthToken();

            if (token == null)
            {
                return SynchronizationStatus.NoToken;
            }
            if (_dateTimeHelper.GetUtcNow() > token.ExpirationDateHardLimit)
            {
                return SynchronizationStatus.TokenExpired;
            }

            Portfolio portfolioEntity;

            // The helper supplies the portfolio and its additional entities. The caller's
            // serverPortfolioId is stamped onto the outgoing entity only, not into the local
            // database at this point.
            var portfolioResponse = await _syncGetPortfolioHelper.GetSyncPortfolio(new SyncGetPortfolioCommand { PortfolioId = portfolioId });
            portfolioEntity = portfolioResponse.Portfolio;
            if (portfolioEntity != null)
            {
                portfolioEntity.PortfolioServerId = serverPortfolioId;
            }

            SyncSetPortfolioCommandResponse uploadResponse;
            // Only CommunicationException becomes a status; any other exception from the post
            // propagates to the caller.
            try
            {
                var caseRequest = new SyncSetCaseRequest
                {
                    Portfolio = portfolioEntity,
                    AdditionalEntities = portfolioResponse.AdditionalEntities,
                    AgentCode = token.AgentCode
                };

                uploadResponse = await _httpCommunicationHelper.PostAsJsonAndReadAsyncWithFallback<SyncSetPortfolioCommandResponse>(token.Hash, "api/setcase", caseRequest);
            }
            catch (CommunicationException)
            {
                return SynchronizationStatus.CommunicationError;
            }

               // A server-side failure status is passed back unchanged and nothing local is
               // written.
               if (uploadResponse.SyncStatus != SynchronizationStatus.Success)
            {
                return uploadResponse.SyncStatus;
            }

            // Uses the server id returned by the upload, not the serverPortfolioId passed in.
            var syncDateResponse = await SetSynchronizationDate(uploadResponse.PortfolioServerId.Value);

            if (syncDateResponse.SyncStatus != SynchronizationStatus.Success)
            {
                return syncDateResponse.SyncStatus;
            }

            // SynchronizationDate is set to the uploaded entity's ModifiedDate rather than the
            // current time. For example, a case modified at 10:00 and synced at 10:05 records
            // 10:00. FirstAsync throws if the local row has been removed meanwhile.
            using (var caseServerDbContext = _dbContextFactory.Get<ISnapshotDbContext>())
            {
                var updatedPortfolio = await caseServerDbContext.Portfolios.FirstAsync(c => c.PortfolioId == portfolioEntity.PortfolioId);
                updatedPortfolio.SynchronizationDate = portfolioEntity.ModifiedDate;
                updatedPortfolio.PortfolioServerId = uploadResponse.PortfolioServerId;
                await caseServerDbContext.SaveChangesAsync();
            }


            // The same two values are written to the common database so both stores agree on the
            // server id and sync date.
            using (var commonDbContext = _dbContextFactory.Get<ICommonDbContext>())
            {
                var updatedPortfolio = await commonDbContext.Portfolios.FirstAsync(c => c.PortfolioId == portfolioEntity.PortfolioId);
                updatedPortfolio.SynchronizationDate = portfolioEntity.ModifiedDate;
                updatedPortfolio.PortfolioServerId = uploadResponse.PortfolioServerId;

                // AddOrUpdate matches the entity by its key, so the already loaded row is updated
                // rather than duplicated.
                commonDbContext.Portfolios.AddOrUpdate(updatedPortfolio);

                await commonDbContext.SaveChangesAsync();
            }

            // At this point the status can only be Success, since every failure returned earlier.
            return syncDateResponse.SyncStatus;
        }

        /// <summary>
        /// Never throws for token problems: it fills in a status plus an error message and returns.
        /// The policyServerId argument is sent to the server as CaseServerId.
        /// </summary>
        public async Task<SyncSetSyncDateCommandResponse> SetSynchronizationDate(int policyServerId)
        {
            var syncDateResponse = new SyncSetSyncDateCommandResponse();

            var token = await GetAuthToken();

            if (token == null)
            {
                syncDateResponse.SyncStatus = SynchronizationStatus.NoToken;
                syncDateResponse.Add(new Core.Models.Messages.Message("SynchronizationHelper", Core.Models.Messages.MessageSeverity.Error, "Synchronization_ErrorTokenInvalid"));
                return syncDateResponse;
            }
            else
            {
                if (_dateTimeHelper.GetUtcNow() > token.ExpirationDateHardLimit)
                {
                    syncDateResponse.SyncStatus = SynchronizationStatus.TokenExpired;
                    syncDateResponse.Add(new Core.Models.Messages.Message("SynchronizationHelper", Core.Models.Messages.MessageSeverity.Error, "Synchronization_ErrorTokenExpired"));
                    return syncDateResponse;
                }
            }

            try
            {
                // On success, the locally created response is replaced by the server's object. If
                // CommunicationException is thrown, the assignment never happens, so the catch
                // marks the original empty response instead.
                syncDateResponse = await _httpCommunicationHelper.PostAsJsonAndReadAsyncWithFallback<SyncSetSyncDateCommandResponse>(token.Hash, "api/setsyncdate", new SyncCaseServerRequest { CaseServerId = policyServerId, AgentCode = token.AgentCode });
            }
            catch (CommunicationException)
            {
                syncDateResponse.SyncStatus = SynchronizationStatus.CommunicationError;
                syncDateResponse.Add(new Core.Models.Messages.Message("SynchronizationHelper", Core.Models.Messages.MessageSeverity.Error, "Synchronization_CommunicationError"));
            }

            return syncDateResponse;
        }

        /// <summary>
        /// Returns the inner DesktopToken only when the wrapper exists and its
        /// ExpirationDateHashValid is exactly true. A null wrapper, false or null yields null. The
        /// hard expiry date is not checked here, so each caller checks it separately.
        /// </summary>
        private async Task<DesktopToken> GetAuthToken()
        {
            var token = await _desktopTokenQueryHelper.GetOnlyDesktopTokenAsync();

            return token?.ExpirationDateHashValid == true ? token.DesktopToken : null;
        }
    }
}
