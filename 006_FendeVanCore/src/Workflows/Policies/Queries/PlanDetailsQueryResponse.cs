/*
 * Carries one policy's plan details back from PlanDetailsQueryHandler, along with any messages
 * from the QueryResponse base.
 */
using System;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Workflows.Common.Responses;

namespace FendeVan.Core.Workflows.Policies.Queries
{
    public class PlanDetailsQueryResponse : QueryResponse
    {
        public int PolicyId { get; set; }
        public int PortfolioId { get; set; }
        public decimal? PolicyFeeAmount { get; set; }
        public bool OverridePolicyFee { get; set; }
        public int PaymentMode { get; set; }
        public bool AllowBackDating { get; set; }
        public DateTime? EffectiveDate { get; set; }
        public DeathBenefitOption? DeathBenefitOption { get; set; }
        /// <summary>
        /// Taken from the policy, or from the product configuration default when the policy has
        /// none.
        /// </summary>
        public decimal? MarginalTaxRate { get; set; }
        /// <summary>
        /// True when the policy has a coverage with product code "T40".
        /// </summary>
        public bool HasSinglePremiumPlan { get; set; }
        public string SpecialQuoteNumber { get; set; }
    }
}
