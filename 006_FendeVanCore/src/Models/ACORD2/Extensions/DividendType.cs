namespace FendeVan.Core.Models.ACORD2.Extensions
{
    using Common;

    /// <summary>
    /// A list providing the choices of dividend types.
    /// </summary>
    public class DividendType : AttributeValueItem
    {
    }
}
