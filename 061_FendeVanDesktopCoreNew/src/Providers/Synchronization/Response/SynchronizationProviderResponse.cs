/*
 * Carries the outcome of a synchronization: its status, the portfolio id, an optional case server
 * id and messages. The constructor creates an empty Messages list, so callers can add to it
 * without a null check.
 */
using FendeVan.Core.Infrastructure.Types.Enums;
using FendeVan.Core.Models;
using FendeVan.Core.Models.Messages;
using System.Collections.Generic;

namespace FendeVan.Desktop.CoreNew.Providers.Synchronization.Response
{
    public class SynchronizationProviderResponse
    {
        public IList<Message> Messages { get; set; }
        public SynchronizationStatus SyncStatus { get; set; }
        public int PortfolioId { get; set; }

        public int? CaseServerId { get; set; }

        public SynchronizationProviderResponse()
        {
            Messages = new List<Message>();
        }
    }
}
