/*
 * Result of IllustrationResponseUpToDateQuery: the up-to-date flag plus inherited QueryResponse
 * messages.
 */
using FendeVan.Core.Workflows.Common.Responses;

namespace FendeVan.Core.Workflows.Illustration.Queries
{
    public class IllustrationResponseUpToDateQueryResponse : QueryResponse
    {
        public bool IllustrationResponseUpToDate { get; set; }
    }
}
