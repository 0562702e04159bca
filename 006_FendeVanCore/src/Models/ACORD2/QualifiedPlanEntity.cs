/*
 * Pairs one payable-benefit source option with its sales approvals; the constructor builds the
 * option and an empty approval list, so entries in QualifiedPlanEntity lists start non-null.
 */
using System.Collections.Generic;

namespace FendeVan.Core.Models.ACORD2
{
    /// <summary>
    ///產品銷售受益金來源
    /// </summary>
    public class QualifiedPlanEntity
    {
        public QualifiedPlanOption QualifiedPlanOption { set; get; }

        /// <summary>
        ///核准銷售類型
        /// </summary>
        public List<JurisdictionApproval> JurisdictionApprovalList { set; get; }


        public QualifiedPlanEntity()
        {
            this.QualifiedPlanOption = new QualifiedPlanOption();
            this.JurisdictionApprovalList = new List<JurisdictionApproval>();
        }
    }
}
