/*
 * Notification that reports one changed field of an entity as a name and an untyped value,
 * together with the entity's type and id, its policy id and a connection id.
 */
using FendeVan.Shared.Infrastructure.Types;
using FendeVan.Core.Infrastructure.Types.Enums;

namespace FendeVan.Core.Workflows.Common.Notifications
{
    public class FieldChangedNotification : INotification
    {
        public int? EntityId { get; set; }

        public EntityType EntityType { get; set; }

        public int? PolicyId { get; set; }

        public string FieldName { get; set; }

        public object FieldValue { get; set; }

        public string ConnectionId { get; set; }
    }
}
