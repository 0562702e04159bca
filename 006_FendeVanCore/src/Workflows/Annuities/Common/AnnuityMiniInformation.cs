/*
 * Brief summary of one annuity, with its lives type, optional plan type, scenario and interest
 * rate, and the insureds as Clients.
 */
using System.Collections.Generic;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Workflows.Common.Responses;
using FendeVan.Core.Workflows.Insureds.Common;
using FendeVan.Core.Workflows.Policies.Common;

namespace FendeVan.Core.Workflows.Annuities.Common
{
    public class AnnuityMiniInformation
    {
        /// <summary>
        /// One-based position, so AnnuityMiniQueryHandler sets it to the helper index plus one.
        /// </summary>
        public int Index { get; set; }
        public int AnnuityId { get; set; }
        public AnnuityLivesType AnnuityLivesType { get; set; }
        public AnnuityEconomicScenarioType? EconomicScenarioType { get; set; }
        public AnnuityPlanType? PlanType { get; set; }
        public AnnuityInterestRateType? InterestRate { get; set; }
        public List<InsuredMiniInformation> Clients { get; set; }
    }
}
