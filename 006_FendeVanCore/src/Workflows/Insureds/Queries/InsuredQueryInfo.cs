/*
 * Extends InsuredInformation with per-insured data that query handlers fill in, such as an
 * optional underwriting class, the applicable underwriting-class products, permanent rating
 * values, and annuity plan and lives types.
 */
using System.Collections.Generic;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Workflows.Insureds.Common;
using FendeVan.Core.Workflows.PolicyProducts.Common;

namespace FendeVan.Core.Workflows.Insureds.Queries
{
    public class InsuredQueryInfo : InsuredInformation
    {
        public UnderwritingClassType? UwClass { get; set; }
        public List<UnderwritingClassProductInfo> UnderwritingClassProducts { get; set; }
        public IEnumerable<int> PermanentRatings { get; set; }

        public AnnuityPlanType? PlanType { get; set; }

        public CoverageLivesType CoverageLivesType { get; set; }
        public AnnuityLivesType AnnuityLivesType { get; set; }

    }
}
