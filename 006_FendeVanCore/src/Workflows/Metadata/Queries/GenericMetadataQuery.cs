/*
 * Asks for all metadata rows tied to one entity, identified by a numeric id and a type string.
 */
using FendeVan.Core.Models.Constants;
using ShortBus;

namespace FendeVan.Core.Workflows.Metadata.Queries
{
    public class GenericMetadataQuery : IAsyncRequest<GenericMetadataQueryResponse>
    {
        public int EntityId { get; set; }
        public string EntityType { get; set; }
    }
}
