using System.Collections.Generic;
using System.Linq;
using FendeVan.Core.Infrastructure.Types;
using FendeVan.Shared.Infrastructure.Types;

namespace FendeVan.Clients.Quanedor.Core.Types.Services
{
    /// <summary>
    /// Base de toute réponse d'un service.
    /// </summary>
    public class BaseReponse : IBaseReponse
    {
        /// <summary>
        /// Both sequences start empty, so callers can enumerate them without null checks.
        /// </summary>
        public BaseReponse()
        {
            Messages = Enumerable.Empty<Message>();
            Notifications = Enumerable.Empty<INotification>();
        }

        public IEnumerable<Message> Messages { get; set; }

        /// <summary>
        /// Toutes les notifications apparues qui devraient être déclenchées.
        /// </summary>
        public IEnumerable<INotification> Notifications { get; set; }
    }
}
