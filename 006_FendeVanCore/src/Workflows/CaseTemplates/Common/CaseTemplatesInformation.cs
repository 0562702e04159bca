/*
 * Groups the case template details that share one product code.
 */
using System.Collections.Generic;

namespace FendeVan.Core.Workflows.CaseTemplates.Common
{
    public class CaseTemplatesInformation
    {
        public string ProductCode { get; set; }

        public List<CaseTemplateDetailsInformation> CaseTemplatesDetailsInformation { get; set; } 
    }
}
