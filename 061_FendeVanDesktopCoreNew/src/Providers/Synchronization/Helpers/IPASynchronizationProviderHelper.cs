/*
 * Builds the HTTP client used to call the sync service and turns SynchronizationStatus values into
 * response objects for callers. GetHttpClient reads the service base address from app settings and
 * adds a JSON Accept header and a Base64 AuthToken header. The status mapping is done in one
 * place, GetRemoteCaseResponseFromSyncStatus, and the other overloads delegate to it. The
 * SyncSetSyncDate variant copies that mapping's status and messages into a
 * SyncSetSyncDateCommandResponse.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Formatting;
using System.Net.Http.Headers;
using System.Text;
using Common.Logging;
using FendeVan.Core.Infrastructure.Extensions;
using FendeVan.Core.Infrastructure.Types.Enums;
using FendeVan.Core.Models;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Models.Messages;
using FendeVan.Core.Workflows.Synchronization.Commands;
using FendeVan.Desktop.CoreNew.Exceptions;
using FendeVan.Desktop.CoreNew.Infrastructure.Serialization;
using FendeVan.Desktop.CoreNew.Providers.Synchronization.Extensions;
using FendeVan.Desktop.CoreNew.Providers.Synchronization.Response;
using Newtonsoft.Json;
using SynchronizationStatus = FendeVan.Core.Infrastructure.Types.Enums.SynchronizationStatus;

namespace FendeVan.Desktop.CoreNew.Providers.Synchronization.Helpers
{
    public class IPASynchronizationProviderHelper : ISynchronizationProviderHelper
    {
        /// <summary>
        /// The logger
        /// </summary>
        private readonly ILog _log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Each call creates a new HttpClient, and the caller owns it and is responsible for
        /// disposing it.
        /// </summary>
        public HttpClient GetHttpClient(string token)
        {
            HttpClient httpClient;

            // Only the base-address setup is wrapped. A missing "ExternalService:SyncServiceURI"
            // setting gives a null string, which makes the Uri constructor throw. An invalid URI
            // also throws, and either case is rethrown as a CommunicationException with the
            // original exception as its inner exception.
            try
            {
                httpClient = new HttpClient
                {
                    BaseAddress = new Uri(ConfigurationManager.AppSettings["ExternalService:SyncServiceURI"])
                };
            }
            catch (Exception exception)
            {
                throw new CommunicationException("Error while communicating with remote host. See inner exception for details.", exception);
            }

            httpClient.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));

            // The token is sent as the Base64 form of its UTF-8 bytes. For example, "abc" becomes
            // the bytes 61 62 63 and is sent as "YWJj". A null token makes GetBytes throw
            // ArgumentNullException.
            var tokenInBytes = Encoding.UTF8.GetBytes(token);

            httpClient.DefaultRequestHeaders.Add("AuthToken",
                Convert.ToBase64String(tokenInBytes));

            return httpClient;
        }

        /// <summary>
        /// Gets the remote case response from sync status.
        /// </summary>
        /// <param name="syncStatus">The sync status.</param>
        /// <returns></returns>
        public SynchronizationProviderResponse GetRemoteCaseResponseFromSyncStatus(FendeVan.Core.Infrastructure.Types.Enums.SynchronizationStatus syncStatus)
        {
            return GetRemoteCaseResponseFromSyncStatus(syncStatus, new List<Message>());
        }

        /// <summary>
        /// Gets the remote case response from sync status.
        /// </summary>
        /// <param name="syncStatus">The sync status.</param>
        /// <param name="messages">The messages.</param>
        /// <returns></returns>
        public SynchronizationProviderResponse GetRemoteCaseResponseFromSyncStatus(FendeVan.Core.Infrastructure.Types.Enums.SynchronizationStatus syncStatus, List<Message> messages)
        {
            // Messages is initialised as a List, which is what lets the cast below add the
            // caller's messages in bulk.
            var response = new SynchronizationProviderResponse {Messages = new List<Message>()};
            
            // The messages argument must not be null, because Any() throws on null. The caller's
            // messages are placed ahead of any message added by the switch.
            if (messages.Any())
            {
                ((List<Message>)response.Messages).AddRange(messages);
            }

            // Four error statuses each add one SyncProvider error message with a code. Only the
            // two token cases also write to the log. For example, TokenExpired with two caller
            // messages returns three messages, and the last one has the code "ExpiredToken".
            switch (syncStatus)
            {
                case FendeVan.Core.Infrastructure.Types.Enums.SynchronizationStatus.TokenNotFound:
                    _log.Error(
                        "Could not get remote case, user token not found.");
                    response.Messages.Add(new Message("SyncProvider",
                        MessageSeverity.Error, "TokenNotFound"));
                    response.SyncStatus = FendeVan.Core.Infrastructure.Types.Enums.SynchronizationStatus.TokenNotFound;
                    break;
                case FendeVan.Core.Infrastructure.Types.Enums.SynchronizationStatus.TokenExpired:
                    _log.Error("The current user's token is expired.");
                    response.Messages.Add(new Message("SyncProvider", MessageSeverity.Error,
                        "ExpiredToken"));
                    response.SyncStatus = FendeVan.Core.Infrastructure.Types.Enums.SynchronizationStatus.TokenExpired;
                    break;
                case FendeVan.Core.Infrastructure.Types.Enums.SynchronizationStatus.SyncServiceUnavailable:
                    response.Messages.Add(new Message("SyncProvider", MessageSeverity.Error,
                        "CommunicationError"));
                    response.SyncStatus = FendeVan.Core.Infrastructure.Types.Enums.SynchronizationStatus.SyncServiceUnavailable;
                    break;
                case FendeVan.Core.Infrastructure.Types.Enums.SynchronizationStatus.TechnicalError:
                    response.Messages.Add(new Message("SyncProvider", MessageSeverity.Error,
                        "TechnicalError"));
                    response.SyncStatus = FendeVan.Core.Infrastructure.Types.Enums.SynchronizationStatus.TechnicalError;
                    break;
                // Any other status, such as a success, is copied unchanged and adds no message of
                // its own.
                default:
                    response.SyncStatus = syncStatus;
                    break;
            }

            return response;
        }

        public SyncSetSyncDateCommandResponse GetSyncSetSyncDateCommandFromSyncStatus(FendeVan.Core.Infrastructure.Types.Enums.SynchronizationStatus syncStatus)
        {
            return GetSyncSetSyncDateCommandFromSyncStatus(syncStatus, new List<Message>());
        }

        public SyncSetSyncDateCommandResponse GetSyncSetSyncDateCommandFromSyncStatus(FendeVan.Core.Infrastructure.Types.Enums.SynchronizationStatus syncStatus,
            List<Message> messages)
        {
            var remoteCaseResponse = GetRemoteCaseResponseFromSyncStatus(syncStatus, messages);

            // ToList copies the messages into a new list, so the command response does not share
            // its list with the intermediate provider response.
            return new SyncSetSyncDateCommandResponse { SyncStatus = remoteCaseResponse.SyncStatus, Messages = remoteCaseResponse.Messages.ToList() };
        }
    }
}
