/*
 * Groups template details under one product, with its name and code, plus an agent id and a
 * visibility setting.
 */
using System.Collections.Generic;
using FendeVan.Core.Models.Constants;

namespace FendeVan.Core.Workflows.CaseTemplates.Common
{
    public class TemplateInformation
    {
        public string ProductName { get; set; }

        public List<TemplateDetailsInformation> TemplateDetailsInformation { get; set; }

        public string ProductCode { get; set; }

        public int AgentId { get; set; }

        public CaseTemplateVisibility Visibility { get; set; }

    }
}
