using FendeVan.Shared.Infrastructure.Types;
using System.Collections.Generic;

namespace FendeVan.Core.Infrastructure.ShortBus
{
    /// <summary>
    /// Holds notifications while StackNotifications is true, so the mediator can send them together
    /// later.
    /// </summary>
    public interface INotificationRepository
    {
        /// <summary>
        /// Gets or sets a value that activates stacking
        /// </summary>
        bool StackNotifications { get; set; }

        /// <summary>
        /// Add notifications that will be stacked
        /// </summary>
        /// <param name="notification">Notification instance</param>
        void Add(INotification notification);

        /// <summary>
        /// Get all notifications available at the notification repository
        /// </summary>
        /// <returns>Notification instances</returns>
        IEnumerable<INotification> GetAll();
    }
}
