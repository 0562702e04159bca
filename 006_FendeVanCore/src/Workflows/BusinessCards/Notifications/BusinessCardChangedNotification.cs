/*
 * A changed business card, carrying its id, the card entity and a connection id string.
 */
using FendeVan.Core.Infrastructure.Types;
using FendeVan.Shared.Infrastructure.Types;
using FendeVan.Core.Models;

namespace FendeVan.Core.Workflows.BusinessCards.Notifications
{
    public class BusinessCardChangedNotification
        : INotification
    {
        public string ConnectionId { get; set; }
        public int BusinessCardId { get; set; }
        public BusinessCard BusinessCard { get; set; }
    }
}
