/*
 * Post-calc result: message lists plus flags for current calc results, adjustment, calc failure
 * and validity.
 */
namespace FendeVan.Core.Workflows.Validation.Helpers.Information
{
    public class ValidatePolicyFromCalcInformation : BaseValidationInformation
    {
        public bool CalcResultsAreUpToDate { get; set; }
        public bool IsAdjusted { get; set; }
        public bool CalcFailed { get; set; }
        public bool IsValid { get; set; }
    }
}
