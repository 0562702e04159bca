/*
 * Pairs one Jurisdiction with a generic extension; the constructor builds both, so each new
 * approval entry starts with non-null members.
 */
namespace FendeVan.Core.Models.ACORD2
{
    /// <summary>
    /// 核准銷售資訊
    /// </summary>
    public class JurisdictionApproval
    {
        /// <summary>
        /// 核准銷售
        /// </summary>
        public Jurisdiction Jurisdiction { set; get; }

        public object OLifEExtension { set; get; }
        public JurisdictionApproval()
        {
            this.Jurisdiction = new Jurisdiction();
            this.OLifEExtension = new OLifEExtension();
        }

    }
}
