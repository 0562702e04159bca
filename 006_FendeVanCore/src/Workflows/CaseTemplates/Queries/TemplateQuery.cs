/*
 * Request routed through ShortBus to TemplateQueryHandler, which answers with a
 * TemplateQueryResponse.
 */
namespace FendeVan.Core.Workflows.CaseTemplates.Queries
{
    using ShortBus;
    public class TemplateQuery : IAsyncRequest<TemplateQueryResponse>
    {
        public int PortfolioId { get; set; }
        public string ProductCode { get; set; }
    }
}
