namespace FendeVan.Core.Models.ACORD2.Extensions
{
    using FendeVan.Core.Models.Common;

    /// <summary>
    ///  Represents class <see cref="IllusTxnIncreaseMethod"/> to store the IllusTxnIncreaseMethod of Illustration Transaction.
    /// </summary>
    public class IllusTxnIncreaseMethod : AttributeValueItem
    {
    }
}
