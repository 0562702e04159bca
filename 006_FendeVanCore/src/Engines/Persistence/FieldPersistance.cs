/*
 * Writes a value into a named field of an entity. If the entity's runtime type has a public
 * property with that name, reflection sets it directly. Otherwise the value is kept as a string in
 * a metadata row for the entity id, entity type and field name, updating an existing row or adding
 * a new one to the context. Nothing here saves the context.
 */
using FendeVan.Core.Models;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Workflows.Metadata.Extensions;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;
using System.Linq;
using System.Reflection;

namespace FendeVan.Core.Engines.Persistence
{
    [Bind]
    public class FieldPersistance : IFieldPersistance
    {
        public void Persist<T>(T entityToUpdate, int entityId, string fieldName, object fieldValue, IFendeVanDbContext dbContext)
        {
            var property = entityToUpdate.GetType().GetProperty(fieldName);

            if (property != null)
            {
                property.SetValue(entityToUpdate, fieldValue);
            }
            else
            {
                var metadata = entityToUpdate.GetMetadata(entityId, dbContext).FirstOrDefault(x => x.Key == fieldName);
                if (metadata != null)
                {
                    // A null value stays null; any other value is stored through ToString, so the
                    // int 5 is stored as "5".
                    metadata.Value = fieldValue != null ? fieldValue.ToString() : null;
                }
                else
                {
                    // The entity type is taken from the type argument T, while the property lookup
                    // above uses the runtime type of the entity.
                    dbContext.Metadata.Add(new GenericMetadata
                    {
                        EntityId = entityId,
                        EntityType = typeof(T).Name,
                        Key = fieldName,
                        Value = fieldValue != null ? fieldValue.ToString() : null
                    });
                }
            }
        }
    }
}
