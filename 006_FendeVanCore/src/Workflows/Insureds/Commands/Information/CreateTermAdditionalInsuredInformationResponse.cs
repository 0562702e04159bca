/*
 * Insured is null when no policy matched the requested id.
 */
namespace FendeVan.Core.Workflows.Insureds.Commands.Information
{
    public class CreateTermAdditionalInsuredInformationResponse
    {
        public Models.Insured Insured { get; set; }
    }
}
