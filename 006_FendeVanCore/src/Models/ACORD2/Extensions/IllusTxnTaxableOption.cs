namespace FendeVan.Core.Models.ACORD2.Extensions
{
    using FendeVan.Core.Models.Common;

    /// <summary>
    /// Represents IllusTxnTaxableOption class inherited from AttributeValueItem class
    /// Used for storing the IllusTxnTaxableOption of Illustration Transaction.
    /// </summary>
    public class IllusTxnTaxableOption : AttributeValueItem
    {
    }
}
