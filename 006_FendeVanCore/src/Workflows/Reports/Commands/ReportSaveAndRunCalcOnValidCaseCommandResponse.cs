/*
 * Response whose IsValid is set either from the case validation or from whether stored results are
 * current.
 */
using FendeVan.Core.Workflows.Common.Responses;

namespace FendeVan.Core.Workflows.Reports.Commands
{
    public class ReportSaveAndRunCalcOnValidCaseCommandResponse : CommandResponse
    {
        public bool IsValid { get; set; }
    }
}
