/*
 * Extends the shared command response with the coverage's query data and an optional index.
 */
using FendeVan.Core.Workflows.Coverages.Common;
using FendeVan.Core.Workflows.Common.Responses;

namespace FendeVan.Core.Workflows.Coverages.Commands
{
    public class CreateCoverageCommandResponse : CommandResponse
    {
        public CoverageQueryInformation Coverage { get; set; }
        /// <summary>
        /// Nullable, so the response can carry no index at all.
        /// </summary>
        public int? CoverageIndex { get; set; }
    }
}
