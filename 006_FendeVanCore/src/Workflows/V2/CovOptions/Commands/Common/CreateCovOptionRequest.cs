/*
 * Request data for creating a coverage option: parent product code, identifier, policy and insured
 * ids, plus an optional parent option id, relation type and lives type.
 */
using FendeVan.Core.Models.Constants;

namespace FendeVan.Core.Workflows.V2.CovOptions.Commands.Common
{
    public class CreateCovOptionRequest
    {
        public CoverageProductCode ParentCoverageProductCode { get; set; }
        public string UniqueIdentifier { get; set; }
        public int? ParentCovOptionId { get; set; }
        public int PolicyId { get; set; }
        public int InsuredId { get; set; }
        public InsuredType? InsuredCovOptionRelationType { get; set; }
        public CoverageLivesType? CoverageLivesType { get; set; }
    }
}
