/*
 * Result of TemplateQueryHandler: the requested portfolio id, one template's name, short and long
 * descriptions and visibility, and the product codes of that portfolio's policies.
 */
namespace FendeVan.Core.Workflows.CaseTemplates.Queries
{
    using System;
    using System.Collections.Generic;
    using FendeVan.Core.Models.Constants;

    public class TemplateQueryResponse
    {
        public int PortfolioId { get; set; }
        public string TemplateName { get; set; }
        public string TemplateShortDescription { get; set; }
        public string TemplateLongDescription { get; set; }
        public DateTime CreatedDate { get; set; }
        public CaseTemplateVisibility Visibility { get; set; }
        public IList<string> PolicyProductCodes { get; set; }
    }
}
