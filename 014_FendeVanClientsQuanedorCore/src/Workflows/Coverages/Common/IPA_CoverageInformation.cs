/*
 * Coverage summary used as a base class: position, id, lives type, ids of covered insureds, a
 * preferential-offer flag, the coverage label, solved amount, total number of coverages and
 * whether the case holds a joint coverage.
 */
using System.Collections.Generic;
using FendeVan.Core.Models.Constants;

namespace FendeVan.Clients.Quanedor.Core.Workflows.Coverages.Common
{
    public class IPA_CoverageInformation
    {
        public int Index { get; set; }
        public int CoverageId { get; set; }
        public CoverageLivesType CoverageLivesType { get; set; }
        public List<int> InsuredCoveragesIds { get; set; }
        public bool IPA_OffrePreferentielle { get; set; }
        public string Coverage { get; set; }
        public decimal SolvedAmount { get; set; }
        public int TotalCoverages { get; set; }
        public bool CaseHasJointCoverage { get; set; }
    }
}
