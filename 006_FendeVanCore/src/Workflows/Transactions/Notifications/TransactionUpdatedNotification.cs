/*
 * Notification that carries an updated Transaction along with its entity, portfolio and policy
 * ids. None of these ids is nullable, so each defaults to 0.
 */
using FendeVan.Core.Models;
using FendeVan.Shared.Infrastructure.Types;

namespace FendeVan.Core.Workflows.Transactions.Notifications
{
    public class TransactionUpdatedNotification : INotification
    {
        public int EntityId { get; set; }

        public int PortfolioId { get; set; }

        public int PolicyId { get; set; }

        public string ConnectionId { get; set; }

        public Transaction Transaction { get; set; }
    }
}
