/*
 * Rule-based validation result: the shared message lists plus a validity flag.
 */
namespace FendeVan.Core.Workflows.Validation.Helpers.Information
{
    public class ValidatePolicyInformation : BaseValidationInformation
    {
        public bool IsValid { get; set; }
    }
}
