/*
 * Attaches BaseMetadata fields to any entity, named by an id and a free-text EntityType string.
 */
using FendeVan.Core.Models;

namespace FendeVan.Core.Models
{
    public class GenericMetadata : BaseMetadata
    {
        public int GenericMetadataId { get; set; }
        public int EntityId { get; set; }
        public string EntityType { get; set; }
    }
}
