/*
 * Carries the inputs for a single policy copy: the policy id plus the source and destination
 * schemas that select the two database contexts.
 */
using FendeVan.Core.Models.Constants;

namespace FendeVan.Core.Engines.Persistence.Requests
{
    public class PersistPolicyRequest
    {
        public int PolicyId { get; set; }
        public bool PreserveDates { get; set; }
        public SchemaName SourceSchema { get; set; }
        public SchemaName DestinationSchema { get; set; }
    }
}
