/*
 * Template summary extended with the template id and its product code.
 */
namespace FendeVan.Core.Workflows.CaseTemplates.Common
{
    public class CaseTemplateDetailsInformation : CaseTemplateSummaryInformation
    {
        public int CaseTemplateId { get; set; }

        public string ProductCode { get; set; }
    }
}
