/*
 * Carries the result code of a transaction response and a generic extension; the constructor
 * creates both, so a fresh TXLifeResponse already has a non-null result code item.
 */
using FendeVan.Core.Models.Common;

namespace FendeVan.Core.Models.ACORD2
{
    /// <summary>
    /// 交易訊息
    /// 下面結構會用到 OLifEExtension
    /// TXLifeResponse/TransResult/OLifEExtension
    /// </summary>
    public class TransResult
    {
        /// <summary>
        /// 驗證結果代號
        /// </summary>
        public AttributeValueItem ResultCode { set; get; }

        public object OLifEExtension { set; get; }

        public TransResult()
        {
            ResultCode = new AttributeValueItem();
            this.OLifEExtension = new OLifEExtension();
        }
    }
}
