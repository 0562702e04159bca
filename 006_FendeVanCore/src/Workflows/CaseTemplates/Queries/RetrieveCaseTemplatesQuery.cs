/*
 * Request carrying a product code, answered asynchronously with a
 * RetrieveCaseTemplatesQueryResponse.
 */
using FendeVan.Core.Models;
using ShortBus;

namespace FendeVan.Core.Workflows.CaseTemplates.Queries
{
    public class RetrieveCaseTemplatesQuery : IAsyncRequest<RetrieveCaseTemplatesQueryResponse>
    {
        public string ProductCode { get; set; }
    }
}
