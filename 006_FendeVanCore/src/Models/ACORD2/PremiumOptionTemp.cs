using FendeVan.Core.Models.Common;

namespace FendeVan.Core.Models.ACORD2
{
    /// <summary>
    /// Represents IO PremiumOptionTemp components prohibited
    /// </summary>
    public class PremiumOptionTemp : AttributeValueItem
    {

    }
}
