namespace FendeVan.Core.Models.ACORD2.Extensions
{
    using Common;

    /// <summary>
    /// Represents class <see cref="TableRating"/>. Inherited from <see cref="AttributeValueItem"/>.
    /// The class is now for Table Ratings in underwriting.
    /// </summary>
    public class TableRating : AttributeValueItem
    {
    }
}
