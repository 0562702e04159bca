/*
 * A sales-approval item whose constructor gives each instance its own fresh attribute container.
 */
using FendeVan.Core.Models.Common;

namespace FendeVan.Core.Models.ACORD2
{
    /// <summary>
    /// 核准銷售
    /// </summary>
    public class Jurisdiction : AttributeValueItem
    {
        public Jurisdiction()
        {
            this.Attributes = new AttributeItems();
        }
    }
}
