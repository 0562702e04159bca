namespace FendeVan.Core.Models.ACORD2.Extensions
{
    using FendeVan.Core.Models.Common;

    /// <summary>
    /// Class <see cref="IllusTxnRemainingBalanceIndicator"/> to store the Destination Code(s) of Illustration Transaction.
    /// </summary>
    public class IllusTxnRemainingBalanceIndicator : AttributeValueItem
    {
    }
}
