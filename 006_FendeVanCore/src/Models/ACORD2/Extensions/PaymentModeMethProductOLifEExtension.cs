using FendeVan.Core.Models.Common;

namespace FendeVan.Core.Models.ACORD2.Extensions
{
    /// <summary>
    /// Payment Mode Meth Product OLifEExtension.
    /// </summary>
    public class PaymentModeMethProductOLifEExtension : OLifEExtension
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PaymentModeMethProductOLifEExtension"/> class.
        /// </summary>
        public PaymentModeMethProductOLifEExtension()
        {
            // Default starts as an empty item, so a product with no default payment mode gives
            // readers an empty value rather than null.
            Default = new AttributeValueItem();
        }

        /// <summary>
        /// Gets or sets the default payment mode.
        /// </summary>
        /// <value>Default Payment Mode.</value>
        public AttributeValueItem Default { get; set; }
    }
}
