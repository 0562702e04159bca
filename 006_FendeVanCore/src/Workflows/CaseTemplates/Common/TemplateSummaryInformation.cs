/*
 * Flat description of one template: its id, the policy and portfolio it belongs to, language,
 * name, short and long descriptions, visibility and product code.
 */
using FendeVan.Core.Models.Constants;

namespace FendeVan.Core.Workflows.CaseTemplates.Common
{
    public class TemplateSummaryInformation
    {
        public int TemplateId { get; set; }

        public int PolicyId { get; set; }

        public int PortfolioId { get; set; }

        public string Language { get; set; }

        public string TemplateName { get; set; }

        public string ShortDescription { get; set; }

        public string LongDescription { get; set; }

        public CaseTemplateVisibility Visibility { get; set; }

        public string ProductCode { get; set; }
    }
}
