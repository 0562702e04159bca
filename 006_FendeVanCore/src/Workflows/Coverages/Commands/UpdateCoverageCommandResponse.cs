/*
 * Update result; EntityId stays null when the coverage is not found.
 */
using FendeVan.Core.Workflows.Common.Responses;

namespace FendeVan.Core.Workflows.Coverages.Commands
{
    public class UpdateCoverageCommandResponse : CommandResponse
    {
        public int? EntityId { get; set; }
    }
}
