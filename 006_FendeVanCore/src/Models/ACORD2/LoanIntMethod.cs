using FendeVan.Core.Models.Common;

namespace FendeVan.Core.Models.ACORD2
{
    /// <summary>
    /// 保單內容_保單貸款利息計算方式檔
    /// </summary>
    public class LoanIntMethod : AttributeValueItem
    {
    }
}
