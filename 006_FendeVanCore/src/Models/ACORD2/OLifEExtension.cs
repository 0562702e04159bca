/*
 * The generic extension used by many models here; its constructor stores a fresh AttributeItems in
 * its object-typed Attributes property.
 */
using FendeVan.Core.Models.Common;

namespace FendeVan.Core.Models.ACORD2
{
    /// <summary>
    /// OLifE 擴充
    /// </summary>
    public class OLifEExtension : AttributeItems, IOLifEExtension
    {
        public OLifEExtension()
        {
            this.Attributes = new AttributeItems();
        }

        public object Attributes { set; get; }
    }
}
