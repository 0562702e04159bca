/*
 * Holds the data about a saved portfolio: its id and object, the connection id, whether the save
 * was a save-as, the owner and home-office flags, and the owner and portfolio names.
 */
using FendeVan.Shared.Infrastructure.Types;
using FendeVan.Core.Models;

namespace FendeVan.Core.Workflows.Portfolios.Notifications
{
    public class PortfolioSavedNotification : INotification
    {
        public int PortfolioId { get; set; }
        public string ConnectionId { get; set; }        
        public Portfolio Portfolio { get; set; }
        public bool SaveAs { get; set; }
        public bool IsHomeOffice { get; set; }
        public bool IsOwner { get; set; }
        public string OwnerName { get; set; }
        public string PortfolioName { get; set; }
    }
}
