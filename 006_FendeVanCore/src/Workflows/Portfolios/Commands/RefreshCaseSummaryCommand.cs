/*
 * Request to refresh one policy's case summary, saying whether the caller allows, wants and has
 * already run a calculation.
 */
using ShortBus;

namespace FendeVan.Core.Workflows.Portfolios.Commands
{
    public class RefreshCaseSummaryCommand : IAsyncRequest<RefreshCaseSummaryCommandResponse>
    {
        public int PolicyId { get; set; }
        public int PortfolioId { get; set; }
        /// <summary>
        /// When true, the handler returns early with CalcValuesAvailable false.
        /// </summary>
        public bool CalcResultUpToDate { get; set; } 
        public string ConnectionId { get; set; }
        public bool CanRunCalc { get; set; }
        public bool RunCalc { get; set; }
        public bool UserRanCalc { get; set; }
    }
}
