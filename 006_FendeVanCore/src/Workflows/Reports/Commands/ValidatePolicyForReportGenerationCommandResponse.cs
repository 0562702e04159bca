/*
 * Records whether a policy passed every validation step required before report generation.
 */
namespace FendeVan.Core.Workflows.Reports.Commands
{
    using FendeVan.Core.Workflows.Common.Responses;

    /// <summary>ValidatePolicyForReportGenerationCommandResponse</summary>
    public class ValidatePolicyForReportGenerationCommandResponse : CommandResponse
    {
        public bool IsValid { get; set; }
    }
}
