/*
 * Root of the response tree: constructing it builds a TXLifeResponse, which in turn builds its
 * OLifE with empty party, policy product and form instance lists.
 */
using FendeVan.Core.Models.Common;

namespace FendeVan.Core.Models.ACORD2
{
    /// <summary>
    /// 最外層的 json 結構
    /// </summary>
    public class TXLife : AttributeValueItem
    {
        /// <summary>
        /// 交易定義
        /// </summary>
        public TXLifeResponse TXLifeResponse { set; get; }

        /// <summary>
        /// 商品類別種類
        /// </summary>
        public string ProductCategory { set; get; }

        /// <summary>
        /// Hidden with new and typed object; it holds the generic extension set by the constructor.
        /// </summary>
        new public object OLifEExtension { set; get; }

        public TXLife()
        {
            this.TXLifeResponse = new TXLifeResponse();
            this.OLifEExtension = new OLifEExtension();
        }
    }
}
