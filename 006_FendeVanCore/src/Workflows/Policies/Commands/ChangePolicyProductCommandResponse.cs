/*
 * Result of a product change, reporting the portfolio, the resulting policy id, and the product
 * codes before and after.
 */
using FendeVan.Core.Workflows.Common.Responses;

namespace FendeVan.Core.Workflows.Policies.Commands
{
    public class ChangePolicyProductCommandResponse : CommandResponse
    {
        public int PortfolioId { get; set; }
        public int PolicyId { get; set; }
        public string OldProductCode { get; set; }
        public string NewProductCode { get; set; }
    }
}
