/*
 * Request naming one policy by id and the source and destination schemas for persisting its
 * IPAParticipation data.
 */
using FendeVan.Core.Models.Constants;

namespace FendeVan.Clients.Quanedor.Core.Engines.Persistence.Requests
{
    public class PersistIPAParticipationRequest
    {
        public SchemaName DestinationSchema { get; set; }
        public int PolicyId { get; set; }
        public SchemaName SourceSchema { get; set; }
    }
}
