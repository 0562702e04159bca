/*
 * Reports one updated case transaction together with its entity, portfolio and policy ids and the
 * connection it concerns.
 */
using FendeVan.Core.Infrastructure.Types;
using FendeVan.Shared.Infrastructure.Types;
using FendeVan.Core.Models;


namespace FendeVan.Core.Workflows.CaseTransactions.Notifications
{
    public class CaseTransactionUpdatedNotification : INotification
    {
        public int EntityId { get; set; }

        public int PortfolioId { get; set; }

        public int PolicyId { get; set; }

        public string ConnectionId { get; set; }

        public CaseTransaction CaseTransaction { get; set; }
    }
}
