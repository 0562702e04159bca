/*
 * Result of the template delete, carrying the per-portfolio status reported by the portfolio
 * delete, keyed by string.
 */
using System.Collections.Generic;
using FendeVan.Core.Workflows.Portfolios.Common;
using FendeVan.Core.Workflows.Common.Responses;

namespace FendeVan.Core.Workflows.CaseTemplates.Commands
{
    public class DeleteTemplateCommandResponse : CommandResponse
    {
        public Dictionary<string, DeletePortfolioInformation> DeleteStatus { get; set; }
    }
}
