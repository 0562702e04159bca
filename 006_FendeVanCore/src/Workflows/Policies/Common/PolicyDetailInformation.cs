/*
 * Plain data holder for a policy's detail settings: payment mode, back-dating and effective date,
 * policy fee override and amount, premium discount and its approval, marginal tax rate, death
 * benefit option and tax strategy; nullable ones may stay unset.
 */
namespace FendeVan.Core.Workflows.Policies.Common
{
    public class PolicyDetailInformation
    {
        public Models.Constants.PaymentMode PaymentMode { get; set; }

        public bool AllowBackDating { get; set; }

        public System.DateTime? EffectiveDate { get; set; }

        public bool OverridePolicyFee { get; set; }

        public decimal PolicyFeeAmount { get; set; }

        public bool QuickCompareEnabled { get; set; }

        public decimal? PremiumDiscount { get; set; }

        public bool IsPremiumDiscountApproved { get; set; }

        public decimal? MarginalTaxRate { get; set; }

        public Models.Constants.DeathBenefitOption? DeathBenefitOption { get; set; }

        public Models.Constants.TaxStrategy TaxStrategy { get; set; }
    }
}
