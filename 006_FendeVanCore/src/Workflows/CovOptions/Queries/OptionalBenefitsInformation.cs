/*
 * Describes one optional benefit on a policy: its identifier and product code, a nullable coverage
 * id, flags for applicability and lifetime, the insureds it may cover, and per-insured benefit
 * details.
 */
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.Interfaces;
using FendeVan.Core.Workflows.Insureds.Common;
using FendeVan.Core.Workflows.Common.Responses;
using System.Collections.Generic;

namespace FendeVan.Core.Workflows.CovOptions.Queries
{
    public class OptionalBenefitsInformation : QueryResponse, ICoverageProductCode
    {        
        public string UniqueIdentifier { get; set; }
        public CoverageProductCode ProductCode { get; set; }
        public int? CoverageId { get; set; }
        public bool IsApplicable { get; set; }
        public bool IsLifeTime { get; set; }
        public List<InsuredInformation> Insureds { get; set; }
        public List<InsuredOptionalBenefit> InsuredOptionalBenefits { get; set; }
    }
}
