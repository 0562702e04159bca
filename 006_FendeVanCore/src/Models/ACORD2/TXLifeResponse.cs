using FendeVan.Core.Models.Common;

namespace FendeVan.Core.Models.ACORD2
{
    /// <summary>
    /// 交易定義
    /// </summary>
    public class TXLifeResponse
    {
        /// <summary>
        /// 產品商品編號 :目前尚無設置
        /// </summary>
        public string TransRefGUID { set; get; }

        /// <summary>
        /// 交易類型
        /// </summary>
        public AttributeValueItem TransType { set; get; }

        /// <summary>
        /// 交易執行日期
        /// </summary>
        public string TransExeDate { set; get; }

        /// <summary>
        /// 交易執行時間
        /// </summary>
        public string TransExeTime { set; get; }

        /// <summary>
        /// 交易模式代號
        /// 應該是對應到WS、db
        /// </summary>
        public AttributeValueItem TransMode { set; get; }

        /// <summary>
        /// 交易訊息
        /// </summary>
        public TransResult TransResult { set; get; }

        /// <summary>
        /// OLifE 結構區塊
        /// </summary>
        public OLifE OLifE { set; get; }

        /// <summary>
        /// Object-typed extension slot, filled with the generic OLifEExtension.
        /// </summary>
        public object OLifEExtension { set; get; }

        /// <summary>
        /// TransRefGUID, TransExeDate and TransExeTime are strings. They stay null until set and
        /// are not parsed here.
        /// </summary>
        public TXLifeResponse()
        {
            this.TransType = new AttributeValueItem();

            this.TransMode = new AttributeValueItem();

            this.TransResult = new TransResult();

            // OLifE is created eagerly, so PolicyProductList can be appended to at once.
            this.OLifE = new OLifE();

            this.OLifEExtension = new OLifEExtension();
        }
    }
}
