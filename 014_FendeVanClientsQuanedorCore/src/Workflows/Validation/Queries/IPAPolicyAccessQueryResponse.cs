using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Models;
using FendeVan.Core.Workflows.Common.Responses;

namespace FendeVan.Clients.Quanedor.Core.Workflows.Validation.Queries
{
    /// <summary>
    /// Outcome of the policy access check; Police is set whenever the policy exists, even when
    /// access is denied.
    /// </summary>
    public class IPAPolicyAccessQueryResponse : QueryResponse {
        /// <summary>
        /// Autrorisation d'accès
        /// </summary>
        public bool AAcces { get; set; }
        /// <summary>
        /// Police en cours de sélection
        /// </summary>
        public Policy Police { get; set; }
    }
}
