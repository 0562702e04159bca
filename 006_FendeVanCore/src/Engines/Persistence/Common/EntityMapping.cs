/*
 * Pairs an entity's original id with its new id, tagged by entity type.
 */
using FendeVan.Core.Infrastructure.Types.Enums;

namespace FendeVan.Core.Engines.Persistence.Common
{
    public class EntityMapping
    {
        public EntityType EntityType { get; set; }
        public int OriginalId { get; set; }
        public int NewId { get; set; }
    }
}
