namespace FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions.Constants
{
    /// <summary>
    /// Rank of an attribute binding: product type bindings are named after the product type and
    /// are looked up before the default ones (see FendeVanKernel).
    /// </summary>
    public enum BindingPriority
    {
        Default,
        ProductType
    }
}
