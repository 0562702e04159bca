/*
 * Shared message lists plus an IsAdjusted flag.
 */
namespace FendeVan.Core.Workflows.Validation.Helpers.Information
{
    public class AdjustEntityPostCalcInformation : BaseValidationInformation
    {
        public bool IsAdjusted { get; set; }
    }
}
