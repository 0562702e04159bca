namespace FendeVan.Shared.Engines.Persistence.Interfaces
{
    /// <summary>
    /// Loads an entity with only the keys of its dependents.
    /// </summary>
    public interface IPersistenceEngineEntitySkeletonLoader
    {
    }
}
