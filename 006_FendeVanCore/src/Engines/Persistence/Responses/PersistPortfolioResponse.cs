/*
 * Outcome of a portfolio copy: a validity flag, validation messages, portfolio and agent ids, and
 * the source portfolio. ValidationMessages has no default and stays null until assigned.
 */
using System.Collections.Generic;
using FendeVan.Core.Models;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.Validation.Common;

namespace FendeVan.Core.Engines.Persistence.Responses
{
    public class PersistPortfolioResponse
    {
        public int PortfolioId { get; set; }
        public bool IsValid { get; set; }
        public List<ValidationMessage> ValidationMessages { get; set; }
        public Portfolio SourcePortfolio { get; set; }
        public int AgentId { get; set; }
    }
}
