using System.Collections.Generic;
using System.Threading.Tasks;
using FendeVan.Core.Infrastructure.DependencyInjection;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Models.Constants;

namespace FendeVan.Core.Engines.Persistence
{
    /// <summary>
    /// Contract for copying entities of type T, either a source set onto a destination set through
    /// a database context or one entity into a destination schema; preserveDates defaults to false
    /// in both.
    /// </summary>
    public interface IEntityPersistence<in T>: IScopedDependency
    {
        Task CopyEntities(IFendeVanDbContext dbContext, IEnumerable<T> source, IEnumerable<T> dest, bool preserveDates = false);
        Task CopyEntity(IFendeVanDbContext dbContext, SchemaName destinationSchemaName, T entity, bool preserveDates = false);
    }
}
