/*
 * Pairs a coverage id with a duration that may be absent.
 */
namespace FendeVan.Core.Workflows.CovOptions.Commands.Information
{
    public class TermInsuranceDurationHubInformation
    {
        public int CoverageId { get; set; }
        public int? CoverageDuration { get; set; }
    }
}
