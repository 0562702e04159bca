/*
 * Declares helpers for the synchronization provider. One builds an HttpClient from a token string.
 * The others turn a SynchronizationStatus into either a SynchronizationProviderResponse or a
 * SyncSetSyncDateCommandResponse.
 */
using System.Collections.Generic;
using System.Net.Http;
using FendeVan.Core.Infrastructure.Types.Enums;
using FendeVan.Core.Models.Messages;
using FendeVan.Core.Workflows.Synchronization.Commands;
using FendeVan.Desktop.CoreNew.Providers.Synchronization.Response;

namespace FendeVan.Desktop.CoreNew.Providers.Synchronization.Helpers
{
    public interface ISynchronizationProviderHelper
    {
        HttpClient GetHttpClient(string token);

        /// <summary>
        /// Each mapping has an overload that also takes a List of Message, so a response can be
        /// built with or without messages attached.
        /// </summary>
        SynchronizationProviderResponse GetRemoteCaseResponseFromSyncStatus(
            SynchronizationStatus syncStatus);
        SynchronizationProviderResponse GetRemoteCaseResponseFromSyncStatus(
            SynchronizationStatus syncStatus, List<Message> messages);
        
        /// <summary>
        /// This pair mirrors the one above, with the same two overloads, but it yields
        /// SyncSetSyncDateCommandResponse instead.
        /// </summary>
        SyncSetSyncDateCommandResponse GetSyncSetSyncDateCommandFromSyncStatus(
            SynchronizationStatus syncStatus);
        SyncSetSyncDateCommandResponse GetSyncSetSyncDateCommandFromSyncStatus(
            SynchronizationStatus syncStatus, List<Message> messages);
    }
}
