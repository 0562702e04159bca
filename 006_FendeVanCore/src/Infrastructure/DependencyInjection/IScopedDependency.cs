namespace FendeVan.Core.Infrastructure.DependencyInjection
{
    /// <summary>
    /// Marks a service that lives as long as its scope (one request).
    /// </summary>
    public interface IScopedDependency
    {
    }
}
