/*
 * Adds a text SuccessMessage to the case-template save response, whose Messages list holds the
 * errors.
 */
using FendeVan.Core.Workflows.CaseTemplates.Commands;

namespace FendeVan.Core.Workflows.TestPerformanceTemplates.Commands
{
    public class CreateTestPerformanceTemplateCommandResponse : SaveCaseTemplateCommandResponse 
    {
        public string SuccessMessage { get; set; }       
    }
}
