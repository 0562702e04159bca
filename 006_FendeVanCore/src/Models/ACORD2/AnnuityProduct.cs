/*
 * Data holder for an annuity product that extends AttributeValueItem with coded premium, payout,
 * rate and death-benefit settings, plus child lists for payout options, features and jurisdiction
 * approvals. The constructor fills every property the class declares except the PremType string,
 * so nested values can be set and list entries added on a new instance.
 */
using FendeVan.Core.Models.Common;
using FendeVan.Core.Models.ACORD2.Extensions;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace FendeVan.Core.Models.ACORD2
{
    /// <summary>
    /// Represents IO AnnuityProduct aggregate components
    /// </summary>
    public class AnnuityProduct : AttributeValueItem
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public AnnuityProduct() : base()
        {
            PermType = new AttributeValueItem();
            PayoutType = new AttributeValueItem();
            RateBasedOn = new AttributeValueItem();
            DeathBenefitsBasedOn = new AttributeValueItem();

            // Lists start empty rather than null, so a product with no options still reports a
            // Count of 0.
            IncomePayoutProductOptionList = new List<IncomePayoutProductOption>();
            FeatureProductList = new List<FeatureProduct>();
            JurisdictionApprovalList = new List<JurisdictionApproval>();
            // Starts as the annuity-specific extension type, though the property is typed object
            // and takes any value assigned later.
            OLifEExtension = new AnnuityProductOLifEExtension();
        }

        public string PremType { get; set; }

        public AttributeValueItem PermType { get; set; }

        public AttributeValueItem PayoutType { get; set; }

        public AttributeValueItem RateBasedOn { get; set; }

        public AttributeValueItem DeathBenefitsBasedOn { get; set; }

        public List<IncomePayoutProductOption> IncomePayoutProductOptionList { get; set; }

        public List<FeatureProduct> FeatureProductList { get; set; }

        public List<JurisdictionApproval> JurisdictionApprovalList { get; set; }

        public object OLifEExtension { get; set; }
    }
}
