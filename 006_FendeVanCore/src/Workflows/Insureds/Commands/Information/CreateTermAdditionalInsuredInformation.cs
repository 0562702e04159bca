/*
 * Input for additional-insured creation; a false SaveToDatabase returns an unsaved entity.
 */
namespace FendeVan.Core.Workflows.Insureds.Commands.Information
{
    public class CreateTermAdditionalInsuredInformation
    {
        public int PolicyId { get; set; }
        public bool SaveToDatabase { get; set; }
    }
}
