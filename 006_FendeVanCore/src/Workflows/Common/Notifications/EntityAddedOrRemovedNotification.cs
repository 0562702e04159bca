/*
 * Notification carrying an entity added to or removed from a portfolio, plus an owner-waiver flag,
 * on top of BaseNotification's fields.
 */
using FendeVan.Core.Engines.Notifications;
using FendeVan.Shared.Infrastructure.Types;
using ShortBus;

namespace FendeVan.Core.Workflows.Common.Notifications
{
    public class EntityAddedOrRemovedNotification : BaseNotification, INotification
    {
        public int PortfolioId { get; set; }

        public bool IsOwnerWaiver { get; set; }

        public object Entity { get; set; }
    }
}
