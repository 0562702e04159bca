using FendeVan.Core.Models.Common;

namespace FendeVan.Core.Models.ACORD2
{
    /// <summary>
    /// 保單內容_QualifiedPlan檔
    /// </summary>
    public class QualifiedPlan : AttributeValueItem
    {
    }
}
