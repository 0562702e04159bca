namespace FendeVan.Shared.Tools.Resources
{
    /// <summary>
    /// A source of texts, bound in the kernel, by product name or unnamed for all products.
    /// </summary>
    public interface IResourceManager
    {
    }
}
