/*
 * Synchronizes one portfolio in a single direction between the local store and the remote server.
 * The local copy is loaded once, then a direction-specific handler fetches the remote copy by the
 * local server id. Those handlers map communication and token failures to status values instead of
 * throwing. They compare modification and synchronization dates to produce a warning key. When
 * such a warning exists and synchronization is not forced, the key is returned as an Info message.
 * Otherwise the remote or local helper performs the write, and its status becomes the result.
 */
using System.Security.Authentication;
using System.Threading.Tasks;
using FendeVan.Core.Workflows.Synchronization.Commands;
using FendeVan.Shared.Exceptions;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using FendeVan.Core.Infrastructure.Types.Enums;
using log4net;

namespace FendeVan.Core.Workflows.Synchronization.Helpers
{
    [Bind]
    public class SynchronizePortfolioHelper : ISynchronizePortfolioHelper
    {
        private readonly ISynchronizationLocalHelper _synchronizationLocalHelper;
        private readonly ISynchronizationRemoteHelper _synchronizationRemoteHelper;

        /// <summary>
        /// The logger is named after SynchronizePortfolioCommandHandler, so entries from this
        /// helper appear under that handler's name.
        /// </summary>
        private readonly ILog _log = LogManager.GetLogger(typeof(SynchronizePortfolioCommandHandler));

        public SynchronizePortfolioHelper(ISynchronizationLocalHelper synchronizationLocalHelper, ISynchronizationRemoteHelper synchronizationRemoteHelper)
        {
            _synchronizationLocalHelper = synchronizationLocalHelper;
            _synchronizationRemoteHelper = synchronizationRemoteHelper;
        }

        /// <summary>
        /// The local portfolio is fetched before branching and handed to both directions; an
        /// unrecognised direction is logged and answered with an empty response that has no
        /// PortfolioId or status.
        /// </summary>
        public async Task<SynchronizePortfolioCommandResponse> Synchronize(SynchronizePortfolioCommand command)
        {
            var localPortfolio = await _synchronizationLocalHelper.GetLocalPortfolio(command.PortfolioId, command.SynchronizationType);

            switch (command.SynchronizationType)
            {
                case SynchronizationType.LocalToRemote:
                    return await HandleLocalToRemote(command.PortfolioId, localPortfolio, command.ConnectionId, command.ForceSynchronization);

                case SynchronizationType.RemoteToLocal:
                    return await HandleRemoteToLocal(command.PortfolioId, localPortfolio, command.ConnectionId, command.ForceSynchronization);

                default:
                    _log.Error($"Operation not permitted, Synchronization type {command.SynchronizationType} is not handle. " +
                        "This error should never happen.");
                    return new SynchronizePortfolioCommandResponse();
            }
        }

        /// <summary>
        /// A missing local portfolio yields Unknown. A missing remote copy triggers
        /// SetRemotePortfolio with a null server id and returns its status without a rules check.
        /// </summary>
        private async Task<SynchronizePortfolioCommandResponse> HandleLocalToRemote(int requestedPortfolioId, Models.Portfolio localPortfolio, string connectionId, bool forceSynchronization)
        {
            var result = new SynchronizePortfolioCommandResponse { PortfolioId = requestedPortfolioId };

            if (localPortfolio == null)
            {
                _log.Error($"Trying to sync local portfolio to remote, but unable to find the portfolio. This shouldn't happen");
                result.SyncStatus = SynchronizationStatus.Unknown;
                return result;
            }

            Models.Portfolio remotePortfolio;

            try
            {
                remotePortfolio = await _synchronizationRemoteHelper.GetRemotePortfolio(localPortfolio.PortfolioServerId);
            }
            catch (CommunicationException)
            {
                result.SyncStatus = SynchronizationStatus.NoCommunication;
                return result;
            }
            catch (AuthenticationException authException)
            {
                // Only the two token message keys become statuses; any other authentication
                // failure is rethrown with its original stack trace, and exceptions of other types
                // are not caught at all.
                switch (authException.Message)
                {
                    case "Synchronization_ErrorTokenInvalid":
                        result.SyncStatus = SynchronizationStatus.ErrorTokenInvalid;
                        return result;
                    case "Synchronization_ErrorTokenExpired":
                        result.SyncStatus = SynchronizationStatus.ErrorTokenExpired;
                        return result;
                    default:
                        throw;
                }
            }

            if (remotePortfolio == null)
            {
                // Business rules are skipped on this path, so forceSynchronization has no effect
                // here.
                result.SyncStatus = await _synchronizationRemoteHelper.SetRemotePortfolio(localPortfolio.PortfolioId, null);
                return result;
            }

            var warningMessage = VerifyBusinessRules(localPortfolio, remotePortfolio, SynchronizationType.LocalToRemote);

            // When stopped by a warning, the response carries the message key as Message with Info
            // severity, and SyncStatus keeps its default value.
            if (!string.IsNullOrWhiteSpace(warningMessage) && !forceSynchronization)
            {
                result.Message = warningMessage;
                result.Severity = Core.Models.Messages.MessageSeverity.Info;
                return result;
            }

            result.SyncStatus = await _synchronizationRemoteHelper.SetRemotePortfolio(localPortfolio.PortfolioId, localPortfolio.PortfolioServerId);
            return result;
        }

        /// <summary>
        /// When no local portfolio exists, SetLocalPortfolio is called with the requested portfolio
        /// id and no remote fetch or rules check happens.
        /// </summary>
        private async Task<SynchronizePortfolioCommandResponse> HandleRemoteToLocal(int requestedPortfolioId, Models.Portfolio localPortfolio, string connectionId, bool forceSynchronization)
        {
            var result = new SynchronizePortfolioCommandResponse { PortfolioId = requestedPortfolioId };

            if (localPortfolio == null)
            {
                result.SyncStatus = await _synchronizationLocalHelper.SetLocalPortfolio(requestedPortfolioId);
                return result;
            }

            Models.Portfolio remotePortfolio;

            try
            {
                remotePortfolio = await _synchronizationRemoteHelper.GetRemotePortfolio(localPortfolio.PortfolioServerId);
            }
            catch (CommunicationException)
            {
                result.SyncStatus = SynchronizationStatus.NoCommunication;
                return result;
            }
            catch (AuthenticationException authException)
            {
                switch (authException.Message)
                {
                    case "Synchronization_ErrorTokenInvalid":
                        result.SyncStatus = SynchronizationStatus.ErrorTokenInvalid;
                        return result;
                    case "Synchronization_ErrorTokenExpired":
                        result.SyncStatus = SynchronizationStatus.ErrorTokenExpired;
                        return result;
                    default:
                        throw;
                }
            }

            // Also rejects a local portfolio without a server id, which guards the .Value read
            // when the local copy is set below.
            if (remotePortfolio == null || localPortfolio.PortfolioServerId == null)
            {
                _log.Error($"Trying to sync remote portfolio to local, but unable to find the portfolio. This shouldn't happen");
                result.SyncStatus = SynchronizationStatus.Unknown;
                return result;
            }

            var warningMessage = VerifyBusinessRules(localPortfolio, remotePortfolio, SynchronizationType.RemoteToLocal);

            // As in the other direction, a warning stops the write unless forced, leaving
            // SyncStatus at its default.
            if (!string.IsNullOrWhiteSpace(warningMessage) && !forceSynchronization)
            {
                result.Message = warningMessage;
                result.Severity = Core.Models.Messages.MessageSeverity.Info;
                return result;
            }

            // A fresh response is built here instead of reusing result; its PortfolioId is the
            // same requested id.
            return new SynchronizePortfolioCommandResponse
            {
                PortfolioId = requestedPortfolioId,
                SyncStatus = await _synchronizationLocalHelper.SetLocalPortfolio(localPortfolio.PortfolioServerId.Value)
            };
        }

        /// <summary>
        /// Returns a resource key naming the first rule broken, or an empty string when neither
        /// applies. The key embeds the direction name, e.g.
        /// Synchronization_WarningLocalToRemoteOlder.
        /// </summary>
        private string VerifyBusinessRules(Models.Portfolio localPortfolio, Models.Portfolio remotePortfolio, SynchronizationType synchronizationType)
        {
            Models.Portfolio toPortfolio;
            Models.Portfolio fromPortfolio;

            switch (synchronizationType)
            {
                // For LocalToRemote the local copy is the one checked as toPortfolio, and for
                // RemoteToLocal the remote copy is.
                case SynchronizationType.LocalToRemote:
                    toPortfolio = localPortfolio;
                    fromPortfolio = remotePortfolio;
                    break;
                case SynchronizationType.RemoteToLocal:
                    toPortfolio = remotePortfolio;
                    fromPortfolio = localPortfolio;
                    break;
                default:
                    return string.Empty;
            }

            // Example: LocalToRemote with the local copy modified at 10:00 and the remote at 11:00
            // gives the Older key; the second rule is only checked when this one passes.
            if (toPortfolio.ModifiedDate < fromPortfolio.ModifiedDate) return $"Synchronization_Warning{synchronizationType}Older";

            // Fires when toPortfolio's last synchronization date differs from fromPortfolio's
            // modification date.
            if (toPortfolio.SynchronizationDate != fromPortfolio.ModifiedDate) return $"Synchronization_Warning{synchronizationType}ChangedAfterSync";

            return string.Empty;
        }
    }
}
