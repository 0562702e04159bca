namespace FendeVan.Core.Infrastructure.DependencyInjection
{
    /// <summary>
    /// Marks a service built anew each time it is asked for.
    /// </summary>
    public interface ITransientDependency
    {
    }
}
