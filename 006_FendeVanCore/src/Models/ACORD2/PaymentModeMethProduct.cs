using FendeVan.Core.Models.ACORD2.Extensions;
using FendeVan.Core.Models.Common;
using FendeVan.Core.Models.Constants;

namespace FendeVan.Core.Models.ACORD2
{
    /// <summary>
    /// 投資型保單商品定義檔
    /// EFAML 的範本結構是 dscs_CC_PaymentModeMeth
    /// 但命名是 CC_PaymentModeMethProd => 現在改為 CC_BuyPaymentModeMethProd
    /// </summary>
    public class PaymentModeMethProduct : AttributeValueItem
    {
        /// <summary>
        /// 繳別
        /// </summary>
        public AttributeValueItem PaymentMode { set; get; }

        /// <summary>
        /// 繳方
        /// </summary>
        public AttributeValueItem PaymentMethod { set; get; }

        /// <summary>
        /// 儲值類型描述
        /// </summary>
        public TransactionClass PaymentModeMethDesc { set; get; }

        /// <summary>
        /// OLifEExtension
        /// </summary>
        new public object OLifEExtension { set; get; }
        

        /// <summary>
        /// PaymentModeMethDesc is not initialised, so it keeps its type's default until it is set.
        /// </summary>
        public PaymentModeMethProduct()
        {
            this.PaymentMode = new AttributeValueItem();
            this.PaymentMethod = new AttributeValueItem();
            // This is the payment-specific extension type, so readers must cast the object-typed
            // property to it.
            this.OLifEExtension = new PaymentModeMethProductOLifEExtension();
        }
    }
}
