namespace FendeVan.Core.Models.ACORD2.Extensions
{
    using Common;

    /// <summary>
    /// A choice of premium option.
    /// </summary>
    public class PremiumOption : AttributeValueItem
    {
    }
}
