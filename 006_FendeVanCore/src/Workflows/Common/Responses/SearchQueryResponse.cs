using System.Collections.Generic;
using FendeVan.Core.Workflows.Common.Responses;

namespace FendeVan.Core.Workflows.Common.Responses
{
    /// <summary>
    /// A page of search results with the total number found.
    /// </summary>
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
