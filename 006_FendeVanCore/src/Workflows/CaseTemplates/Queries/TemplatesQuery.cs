/*
 * Request for the case templates an agent may see for one policy product code.
 */
namespace FendeVan.Core.Workflows.CaseTemplates.Queries
{
    using ShortBus;

    public class TemplatesQuery : IAsyncRequest<TemplatesQueryResponse>
    {
        public int AgentId { get; set; }
        public string ProductCode { get; set; }
    }
}
