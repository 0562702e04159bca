/*
 * Response that carries validity plus Adjusted. Adjusted is set only when the calculation path
 * completes without exception or error.
 */
using FendeVan.Core.Workflows.Common.Responses;

namespace FendeVan.Core.Workflows.Reports.Commands
{
    public class RunCalcAndValidatePolicyCommandResponse : CommandResponse
    {
        public bool IsValid { get; set; }
        public bool Adjusted { get; set; }
    }
}
