/*
 * One entry of the create command: the template portfolio to copy and how many copies to make.
 */
using FendeVan.Core.Models.Constants;

namespace FendeVan.Core.Workflows.TestPerformanceTemplates.Commands
{
    public class TestPerformanceTemplateCommand
    {
        public int PortfolioId { get; set; }
        public string TemplateName { get; set; }
        public string ShortDescription { get; set; }
        public CaseTemplateVisibility Visibility { get; set; }
        /// <summary>
        /// Number of portfolios to create from PortfolioId. Zero or less creates none.
        /// </summary>
        public int NumberTestPerformanceTemplate { get; set; }
    }
}
