using FendeVan.Clients.Quanedor.Core.Engines.Notifications;
using FendeVan.Clients.Quanedor.Core.Models;
using FendeVan.Shared.Infrastructure.Types;

namespace FendeVan.Core.Engines.Notifications
{
    /// <summary>
    /// Raised when a participation field changes; carries the changed participation.
    /// </summary>
    public class ParticipationFieldChangedNotification : IPABaseNotification, INotification
    {
        public IPAParticipation Participation { get; set; }
    }
}
