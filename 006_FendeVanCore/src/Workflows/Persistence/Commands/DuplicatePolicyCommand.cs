/*
 * Request to copy one policy from a source schema into a destination schema.
 */
using ShortBus;
using FendeVan.Core.Models.Constants;

namespace FendeVan.Core.Workflows.Persistence.Commands
{
    public class DuplicatePolicyCommand : IAsyncRequest<DuplicatePolicyCommandResponse>
    {
        public int PolicyId { get; set; }
        public SchemaName SourceSchema { get; set; }
        public SchemaName DestinationSchema { get; set; }
    }
}
