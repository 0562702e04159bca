/*
 * Holds a payable-benefit source, its annuity sub-type and a generic extension. The constructor
 * fills the extension and the sub-type item, while QualifiedPlan keeps its type's default until
 * set.
 */
using FendeVan.Core.Models.Common;
using FendeVan.Core.Models.Constants;

namespace FendeVan.Core.Models.ACORD2
{
    /// <summary>
    ///受益金來源結構
    /// </summary>
    public class QualifiedPlanOption
    {
        /// <summary>
        /// 受益金來源
        /// </summary>
        public AnnuityPlanType QualifiedPlan { get; set; }

        public object OLifEExtension { set; get; }

        /// <summary>
        /// 年金子類型
        /// </summary>
        public AttributeValueItem QualPlanSubType { set; get; }

        public QualifiedPlanOption()
        {
            this.OLifEExtension = new OLifEExtension();

            this.QualPlanSubType = new AttributeValueItem();
        }
    }
}
