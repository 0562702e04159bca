/*
 * Values used to prefill a template save: portfolio id, suggested case name, policy product codes
 * and default visibility.
 */
using System.Collections.Generic;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Workflows.Common.Responses;

namespace FendeVan.Core.Workflows.CaseTemplates.Queries
{
    public class SaveCaseTemplateQueryResponse : QueryResponse
    {
        public int PortfolioId { get; set; }

        public string CaseName { get; set; }

        public IList<string> PolicyProductCodes { get; set; }

        public CaseTemplateVisibility Visibility { get; set; }
    }
}
