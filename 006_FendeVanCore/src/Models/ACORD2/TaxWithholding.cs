/*
 * Holds a withholding percentage that stays null until set, plus a generic extension that the
 * constructor creates and that hides the inherited member.
 */
using FendeVan.Core.Models.Common;
using System;

namespace FendeVan.Core.Models.ACORD2
{
    /// <summary>
    /// 稅務
    /// </summary>
    public class TaxWithholding : AttributeValueItem
    {
        /// <summary>
        /// 扣繳稅额比_%
        /// </summary>
        public Nullable<decimal> TaxWithheldPct { set; get; }

        new public object OLifEExtension { set; get; }

        public TaxWithholding()
        {
            this.OLifEExtension = new OLifEExtension();
        }
    }
}
