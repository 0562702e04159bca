/*
 * Notification types that carry validation adjustment messages and an entity type, plus a subclass
 * with an untyped payload.
 */
using FendeVan.Clients.Quanedor.Core.Infrastructure.Types.Enums;
using FendeVan.Clients.Quanedor.Core.Workflows.Validation.Common;
using FendeVan.Core.Engines.Notifications;
using FendeVan.Core.Models;
using FendeVan.Core.Models.ACORD2;
using System.Collections.Generic;

namespace FendeVan.Clients.Quanedor.Core.Engines.Notifications
{
    public class IPABaseNotification : BaseNotification
    {
        public List<ValidationMessage> AdjustmentMessages { get; set; }
        public EntityType EntityType { get; set; }
    }

    public class IPANotificationParam : IPABaseNotification
    {
        /// <summary>
        /// The payload is typed as object, so callers must cast it back to its real type.
        /// </summary>
        public object NotificationObject { get; set; }
    }
}
