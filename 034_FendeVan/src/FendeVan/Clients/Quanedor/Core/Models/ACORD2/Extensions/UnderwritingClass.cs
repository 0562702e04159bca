/*
 * Extends AttributeValueItem with attribute items for tobacco basis, underwriting class, gender
 * and maximum table rating, plus optional age and amount bounds and an untyped extension object.
 */
using FendeVan.Core.Models.Common;

namespace FendeVan.Clients.Quanedor.Core.Models.ACORD2.Extensions
{
    public class IPAUnderwritingClassProduct : AttributeValueItem
    {
        public IPAUnderwritingClassProduct()
        {
            // Every attribute item is created here, so readers can reach their inner properties on
            // a new instance without null checks. The nullable bounds and the extension stay null
            // until they are assigned.
            MaxTableRating = new FendeVan.Core.Models.Common.AttributeValueItem();
            TobaccoPremiumBasis = new FendeVan.Core.Models.Common.AttributeValueItem();
            UnderwritingClass = new FendeVan.Core.Models.Common.AttributeValueItem();
            IssueGender = new FendeVan.Core.Models.Common.AttributeValueItem();
        }

        public AttributeValueItem TobaccoPremiumBasis { get; set; }
        public AttributeValueItem UnderwritingClass { get; set; }
        public AttributeValueItem IssueGender { get; set; }
        public int? MinIssueAge { get; set; }
        public int? MaxIssueAge { get; set; }
        public decimal? MinIssueAmt { get; set; }
        public decimal? MaxIssueAmt { get; set; }
        public AttributeValueItem MaxTableRating { get; set; }
        public object OLifEExtension { get; set; }


    }
}
