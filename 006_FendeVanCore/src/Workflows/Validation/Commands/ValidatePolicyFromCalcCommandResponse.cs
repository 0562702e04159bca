/*
 * Result of post-calc validation: policy id, validity, whether stored calc results are current,
 * and the adjusted flag.
 */
using FendeVan.Core.Workflows.Common.Responses;

namespace FendeVan.Core.Workflows.Validation.Commands
{
    public class ValidatePolicyFromCalcCommandResponse : CommandResponseWithValidation
    {
        public int PolicyId { get; set; }
        public bool IsValid { get; set; }
        public bool CalcResultsAreUpToDate { get; set; }
        public bool Adjusted { get; set; }
    }
}
