/*
 * Wraps one insured's information for the owner waiver section.
 */
using FendeVan.Core.Workflows.Insureds.Common;

namespace FendeVan.Core.Workflows.CovOptions.Commands.Information
{
    public class OwnerWaiverHubInformation
    {
        public InsuredInformation Insured { get; set; }
    }
}
