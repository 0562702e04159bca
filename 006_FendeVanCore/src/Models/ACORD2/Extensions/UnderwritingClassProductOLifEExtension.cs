using System.Collections.Generic;
using FendeVan.Core.Models.Common;

namespace FendeVan.Core.Models.ACORD2.Extensions
{
    /// <summary>
    /// Represents class <see cref="UnderwritingClassProductOLifEExtension"/> inherits the OLifE extended class <see cref="OLifEExtension" /> Increase to store Extension OLifE elements based on UnderwritingClassProductConfiguration.
    /// </summary>
    public class UnderwritingClassProductOLifEExtension : OLifEExtension
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="UnderwritingClassProductOLifEExtension"/> class.
        /// </summary>
        public UnderwritingClassProductOLifEExtension()
        {
            // The aggregator list starts empty rather than null, so a class with no aggregation
            // settings can still be enumerated. Each entry's BaseValue defaults to 0.
            AggregatorConfigurationList = new List<AggregatorConfiguration>();
            // IssueType and VendorCode start as empty items rather than null, so readers get an
            // empty value when the class configuration omits them.
            IssueType = new AttributeValueItem();
            VendorCode = new AttributeValueItem();
        }

        /// <summary>
        /// Gets or sets a list of Aggregator Configurations.
        /// </summary>
        public List<AggregatorConfiguration> AggregatorConfigurationList { get; set; }

        /// <summary>
        /// Gets or sets the Vendor Code.
        /// </summary>
        public AttributeValueItem VendorCode { get; set; }

        /// <summary>
        /// Gets or sets the Issue Type.
        /// </summary>
        public AttributeValueItem IssueType { get; set; }
    }
}
