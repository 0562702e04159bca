/*
 * Deletion result mirroring the request's hub information; PolicyId is nullable, so a response can
 * carry no policy id.
 */
using FendeVan.Core.Workflows.CovOptions.Commands.Information;
using FendeVan.Core.Workflows.Coverages.Commands.Information;

namespace FendeVan.Core.Workflows.Insureds.Commands.Information
{
    public class DeleteInsuredInformationResponse
    {
        public int? PolicyId { get; set; }
        public OptionalBenefitHubInformation OptionalBenefitHubInformation { get; set; }
        public CoverageToRemoveHubInformation CoverageToRemoveHubInformation { get; set; }
    }
}
