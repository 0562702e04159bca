namespace FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions.Constants
{
    /// <summary>
    /// Lifetime of an attribute binding; Transient (the default) builds a new instance on each
    /// request.
    /// </summary>
    public enum BindingScope
    {
        Transient,
        Singleton,
        Thread,
        Request
    }
}
