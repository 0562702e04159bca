using FendeVan.Core.Models.Common;

namespace FendeVan.Core.Models.ACORD2.Extensions
{
    /// <summary>
    /// Class <see cref="InterestRateTypeItem"/> representing <see cref="AttributeValueItem"/>,
    /// to store the IllusInterestRateType of Illustration Interest.
    /// </summary>
    public class InterestRateTypeItem : AttributeValueItem
    {
    }
}
