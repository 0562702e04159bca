namespace FendeVan.Core.Models.ACORD2
{
    /// <summary>
    /// The product specific extension an ACORD element carries; the factory resolves the one
    /// bound under the element's type name.
    /// </summary>
    public interface IOLifEExtension
    {
    }
}
