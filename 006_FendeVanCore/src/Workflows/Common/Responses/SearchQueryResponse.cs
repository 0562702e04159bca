using System.Collections.Generic;
using FendeVan.Shared.Workflows.Common.Responses;

namespace FendeVan.Core.Workflows.Common.Responses
{
    /// <summary>
    /// Kept only for existing callers; new code should use the shared type named in the attribute.
    /// </summary>
    [System.Obsolete("Use SearchQueryResponse from FendeVan.Shared")]
    public class SearchQueryResponse<T> : QueryResponse
    {
        /// <summary>
        /// Number of total results found for the specific search
        /// </summary>
        public int ResultsCount { get; set; }

        /// <summary>
        /// The results of the search
        /// </summary>
        public IEnumerable<T> Results { get; set; }
    }
}
