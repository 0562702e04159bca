/*
 * Carries the inputs for a portfolio copy: the portfolio id, case name settings, a sync flag, and
 * the source and destination schemas.
 */
using FendeVan.Core.Models.Constants;

namespace FendeVan.Core.Engines.Persistence.Requests
{
    public class PersistPortfolioRequest
    {
        public int PortfolioId { get; set; }
        public string CaseName { get; set; }
        public bool ForceSameCaseName { get; set; }
        public SchemaName SourceSchema { get; set; }
        public SchemaName DestinationSchema { get; set; }
        public bool IsSyncCase { get; set; }
    }
}
