using FendeVan.Core.Workflows.Coverages.Common;
using FendeVan.Shared.Workflows.Common.Responses;

namespace FendeVan.Core.Workflows.Coverages.Commands
{
    public class CreateCoverageCommandResponse : CommandResponse
    {
        public CoverageQueryInformation Coverage { get; set; }
        public int? CoverageIndex { get; set; }
    }
}
