/*
 * Describes one income option with its name, option code and issue-age bounds; the constructor
 * fills the option code and a generic extension, leaving the name and ages null.
 */
using FendeVan.Core.Models.Common;

namespace FendeVan.Core.Models.ACORD2
{
    /// <summary>
    /// 給付選項
    /// </summary>
    public class IncomeOptionInfo
    {
        public string IncomeOptionName { set; get; }


        /// <summary>
        /// 給付選項
        /// </summary>
        public AttributeValueItem IncomeOption { set; get; }

        /// <summary>
        /// 最小的initial age
        /// </summary>
        public int? MinIssueAge { set; get; }

        /// <summary>
        /// 最大的initial age
        /// </summary>
        public int? MaxIssueAge { set; get; }

        /// <summary>
        /// Typed by the interface, so any IOLifEExtension implementation may be stored here.
        /// </summary>
        public IOLifEExtension OLifEExtension { set; get; }

        public IncomeOptionInfo()
        {
            this.IncomeOption = new AttributeValueItem();
            this.OLifEExtension = new OLifEExtension();
        }
    }
}
