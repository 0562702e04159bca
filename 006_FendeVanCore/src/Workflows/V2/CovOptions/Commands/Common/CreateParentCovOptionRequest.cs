/*
 * Request data for creating a parent coverage option: product code, identifier, policy id and an
 * optional lives type.
 */
using FendeVan.Core.Models.Constants;

namespace FendeVan.Core.Workflows.V2.CovOptions.Commands.Common
{
    public class CreateParentCovOptionRequest
    {
        public CoverageProductCode ParentCoverageProductCode { get; set; }
        public string UniqueIdentifier { get; set; }
        public int PolicyId { get; set; }
        public CoverageLivesType? CoverageLivesType { get; set; }
    }
}
