namespace FendeVan.Core.Models.ACORD2.Extensions
{
    using FendeVan.Core.Models.Common;

    /// <summary>
    /// Trx Increase Method.
    /// </summary>
    public class TrxIncreaseMethod : AttributeValueItem
    {
    }
}
