namespace FendeVan.Shared.Engines.Persistence.Interfaces
{
    /// <summary>
    /// Loads an entity's dependent entities by the maps built for its type; the result is a
    /// Task of the list of loaded entities.
    /// </summary>
    public interface IPersistenceEngineEntityLoader
    {
        object Load(object entity, IBaseDbContext dbContext, object entityMaps);
    }
}
