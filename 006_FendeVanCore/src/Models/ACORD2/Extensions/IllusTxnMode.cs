namespace FendeVan.Core.Models.ACORD2.Extensions
{
    using FendeVan.Core.Models.Common;

    /// <summary>
    /// Class <see cref="IllusTxnMode"/>.
    /// Used to store the Source Code of Total Illustration Transaction.
    /// </summary>
    public class IllusTxnMode : AttributeValueItem
    {
    }
}
