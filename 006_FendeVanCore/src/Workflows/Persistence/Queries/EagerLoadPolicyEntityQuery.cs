/*
 * Request for loading a single policy by id. It carries switches for proxy creation and for which
 * related data to include, plus an optional ready-made database context.
 */
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Models.Constants;
using ShortBus;

namespace FendeVan.Core.Workflows.Persistence.Queries
{
    public class EagerLoadPolicyEntityQuery : IAsyncRequest<EagerLoadPolicyEntityQueryResponse>
    {
        public int PolicyId { get; set; }
        public bool ProxyCreationEnabled { get; set; }
        public bool IncludeDocuments { get; set; }
        public bool IncludePortfolio { get; set; } 
        public SchemaName SourceSchema { get; set; }
        /// <summary>
        /// When this is set, the handler uses it and ignores SourceSchema.
        /// </summary>
        public IFendeVanDbContext SourceDbContext { get; set; }
    }
}
