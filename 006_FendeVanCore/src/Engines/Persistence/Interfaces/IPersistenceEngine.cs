using System.Collections.Generic;
using System.Threading.Tasks;
using FendeVan.Core.Models.Constants;

namespace FendeVan.Shared.Engines.Persistence.Interfaces
{
    /// <summary>
    /// Copies an entity with the entities that depend on it from one context into another, and
    /// deletes an entity with its dependents.
    /// </summary>
    public interface IPersistenceEngine
    {
        /// <summary>
        /// Returns every entity inserted in the destination, the copy of the given one among them.
        /// </summary>
        Task<List<object>> InsertEntity<T>(IBaseDbContext sourceDbContext, IBaseDbContext destinationDbContext, T entity, bool preserveIdentity, SchemaName? destinationSchemaName = null) where T : class;

        Task DeleteEntity<T>(IBaseDbContext dbContext, T entity) where T : class;
    }
}
