using FendeVan.Core.Workflows.Common.Responses;

namespace FendeVan.Core.Workflows.Illustration.Queries
{
    /// <summary>
    /// The query response to get the xml calc response, given a policy
    /// </summary>
    public class IllustrationXmlResponseQueryResponse : QueryResponse
    {
        /// <summary>
        /// Raw XML of the matched document; null when an error message was added instead.
        /// </summary>
        public string CalcResponse { get; set; }
    }
}
