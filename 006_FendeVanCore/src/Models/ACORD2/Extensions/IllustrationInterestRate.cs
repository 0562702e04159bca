using System.Collections.Generic;
using FendeVan.Core.Models.Common;

namespace FendeVan.Core.Models.ACORD2.Extensions
{
    /// <summary>
    /// Class <see cref="IllustrationInterestRate"/> mainly containing the interest rate attributes.
    /// </summary>
    public class IllustrationInterestRate
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="IllustrationInterestRate"/> class.
        /// </summary>
        public IllustrationInterestRate()
        {
            // The jurisdiction list starts empty rather than null. Nothing here links it to the
            // approval check in the coverage extensions, so approvals listed on a rate are not
            // tested by that check.
            JurisdictionApprovalList = new List<JurisdictionApproval>();
            // Both rate types start as empty items. The maximum and minimum rates and the maximum
            // row count default to 0, while the participation and cap rates are nullable and stay
            // null, so an unset cap can be told apart from a cap of 0.
            IllusInterestRatePrimaryType = new AttributeValueItem();
            IllusInterestRateSecondaryType = new AttributeValueItem();
        }

        /// <summary>
        /// Gets or sets the IllusInterestRatePrimaryType.
        /// </summary>
        /// <value>The IllusInterestRatePrimaryType.</value>
        public AttributeValueItem IllusInterestRatePrimaryType { get; set; }

        /// <summary>
        /// Gets or sets the IllusInterestRateSecondaryType.
        /// </summary>
        /// <value>The IllusInterestRateSecondaryType.</value>
        public AttributeValueItem IllusInterestRateSecondaryType { get; set; }

        /// <summary>
        /// Gets or sets the IllusInterestRateMaxRate.
        /// </summary>
        /// <value>The IllusInterestRateMaxRate.</value>
        public decimal IllusInterestRateMaxRate { get; set; }

        /// <summary>
        /// Gets or sets the IllusInterestRateMinRate.
        /// </summary>
        /// <value>The IllusInterestRateMinRate.</value>
        public decimal IllusInterestRateMinRate { get; set; }

        /// <summary>
        /// Gets or sets the IllusInterestRateParticipationRate.
        /// </summary>
        /// <value>The IllusInterestRateParticipationRate.</value>
        public decimal? IllusInterestRateParticipationRate { get; set; }

        /// <summary>
        /// Gets or sets the IllusInterestRateCapRate.
        /// </summary>
        /// <value>The IllusInterestRateCapRate.</value>
        public decimal? IllusInterestRateCapRate { get; set; }

        /// <summary>
        /// Gets or sets the IllusInterestRateMaxRows.
        /// </summary>
        /// <value>The IllusInterestRateMaxRows.</value>
        public int IllusInterestRateMaxRows { get; set; }

        /// <summary>
        /// Gets or sets JurisdictionApprovalList shows a list of states the policy is approved for sale.
        /// </summary>
        public List<JurisdictionApproval> JurisdictionApprovalList  { get; set; }
    }
}
