/*
 * Result of IllustrationResponseExistsQuery: a single flag plus the inherited QueryResponse
 * messages.
 */
using FendeVan.Core.Workflows.Common.Responses;

namespace FendeVan.Core.Workflows.Illustration.Queries
{
    public class IllustrationResponseExistsQueryResponse : QueryResponse
    {
        public bool IllustrationResponseExists { get; set; }
    }
}
