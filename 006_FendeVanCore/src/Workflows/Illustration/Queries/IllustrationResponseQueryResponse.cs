/*
 * Result of IllustrationResponseQuery: the calculated response plus its illustration level and
 * key, alongside inherited messages.
 */
using FendeVan.Core.Models;
using FendeVan.Core.Workflows.Common.Responses;

namespace FendeVan.Core.Workflows.Illustration.Queries
{
    public class IllustrationResponseQueryResponse : QueryResponse
    {
        public CalcResponse CalcResponse { get; set; }

        public string IllustrationLevel { get; set; }

        public string CalcResponseKey { get; set; }
    }
}
