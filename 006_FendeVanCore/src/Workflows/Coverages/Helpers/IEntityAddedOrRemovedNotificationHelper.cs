using FendeVan.Core.Models;
using FendeVan.Core.Workflows.Common.Notifications;
using System.Threading.Tasks;

#nullable enable

namespace FendeVan.Core.Workflows.Coverages.Helpers
{
    /// <summary>
    /// Entity added or removed notification helper
    /// </summary>
    public interface IEntityAddedOrRemovedNotificationHelper
    {
        /// <summary>
        /// Send entity removed notification
        /// </summary>
        /// <param name="entityAddedOrRemovedNotification"></param>
        /// <param name="policy"></param>
        /// <returns></returns>
        Task SendEntityAddedOrRemovedNotificationAsync(EntityAddedOrRemovedNotification entityAddedOrRemovedNotification, Policy? policy);

        /// <summary>
        /// Send entity removed notification sync
        /// </summary>
        /// <param name="entityAddedOrRemovedNotification"></param>
        /// <param name="policy"></param>
        /// <returns></returns>
        void SendEntityAddedOrRemovedNotification(EntityAddedOrRemovedNotification entityAddedOrRemovedNotification, Policy? policy);
    }
}
