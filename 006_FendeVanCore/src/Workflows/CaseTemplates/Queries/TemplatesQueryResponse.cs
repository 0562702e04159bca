/*
 * Result of TemplatesQueryHandler: one TemplateDetailsInformation row per matching template and
 * policy pair.
 */
namespace FendeVan.Core.Workflows.CaseTemplates.Queries
{
    using System.Collections.Generic;
    using Common;
    using FendeVan.Core.Workflows.Common.Responses;

    public class TemplatesQueryResponse : QueryResponse
    {
        public List<TemplateDetailsInformation> TemplateDetails { get; set; }
    }
}
