/*
 * Summary values for one case template: nullable ages and template code, plus flags for row
 * position and investment depletion.
 */
namespace FendeVan.Core.Workflows.CaseTemplates.Common
{
    public class CaseTemplateSummaryInformation
    {
        public int? CurrentAge { get; set; }

        public int? IncomeStartAge { get; set; }

        public bool IsLastInRow { get; set; }

        public int? TemplateCode { get; set; }

        public bool IsInvestmentDepleted { get; set; }
    }
}
