/*
 * Result of a policy copy: the new policy's id and a success flag.
 */
using FendeVan.Core.Workflows.Common.Responses;

namespace FendeVan.Core.Workflows.Persistence.Commands
{
    public class DuplicatePolicyCommandResponse : CommandResponse
    {
        public int PolicyId { get; set; }
        public bool Success { get; set; }
    }
}
