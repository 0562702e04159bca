/*
 * Outcome of a case summary refresh: whether a run failed, whether results are current, and
 * whether values can be shown.
 */
using FendeVan.Core.Workflows.Common.Responses;

namespace FendeVan.Core.Workflows.Portfolios.Commands
{
    public class RefreshCaseSummaryCommandResponse : CommandResponseWithValidation
    {
        public bool CalcFailed { get; set; }

        public bool CalcResultsAreUpToDate { get; set; }

        public bool CalcValuesAvailable { get; set; }
    }
}
