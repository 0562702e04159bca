/*
 * Describes one cov option product on a policy: its identifier and code, the owning coverage id,
 * whether it applies now, the insureds to list for it, and the per-insured coverages that already
 * hold it.
 */
using System.Collections.Generic;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.Interfaces;
using FendeVan.Core.Workflows.Insureds.Common;
using FendeVan.Core.Workflows.Common.Responses;

namespace FendeVan.Core.Workflows.CovOptions.Queries
{
    public class CovOptionsInfo : QueryResponse, ICoverageProductCode
    {
        public string CovOptionUniqueIdentifier { get; set; }
        public CoverageProductCode ProductCode { get; set; }
        public int? CoverageId { get; set; }
        public bool IsApplicable { get; set; }
        public List<InsuredInformation> Insureds { get; set; }
        public List<InsuredCovOption> InsuredCovOptions { get; set; }
    }
}
