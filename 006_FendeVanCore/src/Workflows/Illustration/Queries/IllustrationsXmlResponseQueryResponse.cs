using System.Collections.Generic;
using FendeVan.Core.Workflows.Common.Responses;

namespace FendeVan.Core.Workflows.Illustration.Queries
{
    /// <summary>
    /// The query response to get CalcResponses (as XmlDocuments) for the given policies.
    /// </summary>
    public class IllustrationsXmlResponseQueryResponse : QueryResponse
    {
        /// <summary>
        /// Maps policy id to the raw result XML; policies without a stored result have no entry.
        /// </summary>
        public Dictionary<int, string> CalcRequests { get; set; }
    }
}
