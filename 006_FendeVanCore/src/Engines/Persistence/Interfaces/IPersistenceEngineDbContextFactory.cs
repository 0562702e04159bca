using FendeVan.Core.Models.Constants;

namespace FendeVan.Shared.Engines.Persistence.Interfaces
{
    /// <summary>
    /// Gives the persistence engine its database contexts, of the default schema or of a given one.
    /// </summary>
    public interface IPersistenceEngineDbContextFactory
    {
        T Get<T>() where T : IBaseDbContext;

        T Get<T>(SchemaName schemaName) where T : IBaseDbContext;
    }
}
