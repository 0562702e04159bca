/*
 * Identifies the policy for an insured deletion and carries optional-benefit and coverage-removal
 * hub information types from the CovOptions and Coverages workflows.
 */
using FendeVan.Core.Workflows.CovOptions.Commands.Information;
using FendeVan.Core.Workflows.Coverages.Commands.Information;

namespace FendeVan.Core.Workflows.Insureds.Commands.Information
{
    public class DeleteInsuredCommandInformation
    {
        public int PolicyId { get; set; }
        public OptionalBenefitHubInformation OptionalBenefitHubInformation { get; set; }
        public CoverageToRemoveHubInformation CoverageToRemoveHubInformation { get; set; }
    }
}
