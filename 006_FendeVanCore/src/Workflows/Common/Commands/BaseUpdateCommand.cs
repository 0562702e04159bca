using FendeVan.Core.Infrastructure.Types.Enums;

namespace FendeVan.Core.Workflows.Common.Commands
{
    /// <summary>
    /// A change of one field of one entity, as the screen sends it: the field's name, its new
    /// value as entered, the entity's id, what the change does and the client connection to
    /// notify.
    /// </summary>
    public class BaseUpdateCommand
    {
        public int EntityId { get; set; }

        public string FieldName { get; set; }

        public string FieldValue { get; set; }

        public CommandActionType ActionType { get; set; }

        /// <summary>
        /// The SignalR connection of the client that sent the change.
        /// </summary>
        public string ConnectionId { get; set; }
    }
}
