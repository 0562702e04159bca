namespace FendeVan.Core.Models.ACORD2.Extensions
{
    using FendeVan.Core.Models.Common;

    /// <summary>
    ///  Represents class <see cref="IllusTxnIncreaseOption"/> to store the IllusTxnIncreaseOption of Illustration Transaction.
    /// </summary>
    public class IllusTxnIncreaseOption : AttributeValueItem
    {
    }
}
