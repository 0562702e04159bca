/*
 * Contract that writes one named field value onto an entity, identified by id, through the given
 * database context.
 */
using FendeVan.Core.Infrastructure.DependencyInjection;
using FendeVan.Core.Models.DatabaseContexts;

namespace FendeVan.Core.Engines.Persistence
{
    public interface IFieldPersistance: IScopedDependency
    {
        void Persist<T>(T entityToUpdate, int entityId, string fieldName, object fieldValue, IFendeVanDbContext dbContext);
    }
}
