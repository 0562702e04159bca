/*
 * Command response whose IsValid flag stays false unless the handler sets it.
 */
using FendeVan.Core.Workflows.Common.Responses;

namespace FendeVan.Core.Workflows.Reports.Commands
{
    public class IPARunCalcAndValidatePolicyCommandResponse : CommandResponse
    {
        public bool IsValid { get; set; }
    }
}
