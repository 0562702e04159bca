/*
 * Result of opening a portfolio: the copied portfolio's id, its first policy's id, and flags the
 * open flow may set.
 */
using FendeVan.Core.Workflows.Common.Responses;

namespace FendeVan.Core.Workflows.Portfolios.Commands
{
    public class OpenPortfolioCommandResponse : CommandResponse
    {
        public int PortfolioId { get; set; }

        public int PolicyId { get; set; }

        public bool? OpenedLastYearCase { get; set; }

        public bool? AdjustedOptionalBenefit { get; set; }

        public bool BackdatingRemoved { get; set; }
    }
}
