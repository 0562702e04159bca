/*
 * Template summary extended with an image string.
 */
namespace FendeVan.Core.Workflows.CaseTemplates.Common
{
    public class TemplateDetailsInformation : TemplateSummaryInformation
    {

        public string Image { get; set; }
    }
}
