namespace FendeVan.Shared.Engines.Persistence.Interfaces
{
    /// <summary>
    /// Builds the maps of the entities that depend on an entity of type T.
    /// </summary>
    public interface IPersistenceEngineEntityMapsBuilder
    {
        object BuildMaps<T>() where T : class;
    }
}
