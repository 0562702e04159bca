using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.Entity;
using System.Data.Entity.Core.Metadata.Edm;
using System.Data.Entity.Core.Objects;
using System.Data.Entity.Infrastructure;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using FendeVan.Core.Models.Constants;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Shared.Engines.Persistence.Interfaces;
using FendeVan.Shared.Infrastructure.Ninject.BindingDefinitions;

namespace FendeVan.Shared.Engines.Persistence
{
    /// <summary>
    /// The maps of an entity type: for each type reachable from it through collection navigations
    /// (its dependents, their dependents...), the collection navigations to follow.
    /// </summary>
    public class PersistenceEngineEntityMaps
    {
        public PersistenceEngineEntityMaps()
        {
            Navigations = new Dictionary<Type, List<PropertyInfo>>();
        }

        public Type RootType { get; set; }

        public Dictionary<Type, List<PropertyInfo>> Navigations { get; set; }
    }

    /// <summary>
    /// Gives the persistence engine the contexts of the program's context factory.
    /// </summary>
    [Bind]
    public class PersistenceEngineDbContextFactory : IPersistenceEngineDbContextFactory
    {
        private readonly IFendeVanDbContextFactory _dbContextFactory;

        public PersistenceEngineDbContextFactory(IFendeVanDbContextFactory dbContextFactory)
        {
            _dbContextFactory = dbContextFactory;
        }

        public T Get<T>() where T : IBaseDbContext
        {
            return (T)_dbContextFactory.Get();
        }

        public T Get<T>(SchemaName schemaName) where T : IBaseDbContext
        {
            return (T)_dbContextFactory.Get(schemaName);
        }
    }

    /// <summary>
    /// Builds the maps of a type from its virtual collection properties, type by type.
    /// </summary>
    [Bind]
    public class PersistenceEngineEntityMapsBuilder : IPersistenceEngineEntityMapsBuilder
    {
        public object BuildMaps<T>() where T : class
        {
            var maps = new PersistenceEngineEntityMaps { RootType = typeof(T) };
            var pending = new Queue<Type>();
            pending.Enqueue(typeof(T));

            while (pending.Count > 0)
            {
                var type = pending.Dequeue();
                if (maps.Navigations.ContainsKey(type))
                {
                    continue;
                }

                var navigations = type.GetProperties(BindingFlags.Public | BindingFlags.Instance)
                    .Where(p => p.CanRead && p.CanWrite && p.GetGetMethod().IsVirtual && GetElementType(p.PropertyType) != null)
                    .ToList();
                maps.Navigations.Add(type, navigations);

                foreach (var navigation in navigations)
                {
                    pending.Enqueue(GetElementType(navigation.PropertyType));
                }
            }

            return maps;
        }

        /// <summary>
        /// The entity type of a collection property (ICollection, List...), null for other types.
        /// </summary>
        internal static Type GetElementType(Type propertyType)
        {
            if (propertyType == typeof(string) || !propertyType.IsGenericType)
            {
                return null;
            }

            var elementType = propertyType.GetGenericArguments().Length == 1 ? propertyType.GetGenericArguments()[0] : null;
            if (elementType == null || !elementType.IsClass || elementType == typeof(string)
                || !typeof(IEnumerable<>).MakeGenericType(elementType).IsAssignableFrom(propertyType))
            {
                return null;
            }

            return elementType;
        }
    }

    /// <summary>
    /// Loads an entity's dependents through the navigations of its maps that the context maps;
    /// the result (a Task of the list) holds the entity first, each dependent after its principal.
    /// </summary>
    [Bind]
    public class PersistenceEngineEntityLoader : IPersistenceEngineEntityLoader
    {
        public object Load(object entity, IBaseDbContext dbContext, object entityMaps)
        {
            return LoadAsync(entity, (DbContext)dbContext, (PersistenceEngineEntityMaps)entityMaps);
        }

        private static async Task<List<object>> LoadAsync(object entity, DbContext dbContext, PersistenceEngineEntityMaps maps)
        {
            var entities = new List<object>();
            var seen = new HashSet<object>(ReferenceEqualityComparer.Instance);
            var pending = new Queue<object>();
            pending.Enqueue(entity);
            seen.Add(entity);

            while (pending.Count > 0)
            {
                var current = pending.Dequeue();
                entities.Add(current);

                foreach (var navigation in GetNavigations(dbContext, maps, current))
                {
                    var collection = dbContext.Entry(current).Collection(navigation.Name);
                    if (!collection.IsLoaded)
                    {
                        await collection.LoadAsync();
                    }

                    foreach (var child in ((IEnumerable)navigation.GetValue(current) ?? new object[0]).Cast<object>())
                    {
                        if (seen.Add(child))
                        {
                            pending.Enqueue(child);
                        }
                    }
                }
            }

            return entities;
        }

        /// <summary>
        /// The navigations of the entity's type in the maps that the context maps as navigations.
        /// </summary>
        internal static IEnumerable<PropertyInfo> GetNavigations(DbContext dbContext, PersistenceEngineEntityMaps maps, object entity)
        {
            var type = ObjectContext.GetObjectType(entity.GetType());
            List<PropertyInfo> navigations;
            if (!maps.Navigations.TryGetValue(type, out navigations))
            {
                return Enumerable.Empty<PropertyInfo>();
            }

            var entityType = GetEntityType(dbContext, type);
            if (entityType == null)
            {
                return Enumerable.Empty<PropertyInfo>();
            }

            var names = new HashSet<string>(entityType.NavigationProperties.Select(n => n.Name));
            return navigations.Where(n => names.Contains(n.Name));
        }

        internal static EntityType GetEntityType(DbContext dbContext, Type type)
        {
            var workspace = ((IObjectContextAdapter)dbContext).ObjectContext.MetadataWorkspace;
            return workspace.GetItems<EntityType>(DataSpace.OSpace).FirstOrDefault(e => e.FullName == type.FullName);
        }

        private class ReferenceEqualityComparer : IEqualityComparer<object>
        {
            public static readonly ReferenceEqualityComparer Instance = new ReferenceEqualityComparer();

            public new bool Equals(object x, object y)
            {
                return ReferenceEquals(x, y);
            }

            public int GetHashCode(object obj)
            {
                return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(obj);
            }
        }
    }

    /// <summary>
    /// Deletes loaded entities, dependents before their principals, in one save.
    /// </summary>
    [Bind]
    public class PersistenceEngineEntityDeleter : IPersistenceEngineEntityDeleter
    {
        public async Task DeleteAsync(List<object> entities, IBaseDbContext dbContext, object entityMaps, bool useTransaction)
        {
            var context = (DbContext)dbContext;

            if (!useTransaction)
            {
                await Delete(entities, context);
                return;
            }

            using (var transaction = context.Database.BeginTransaction())
            {
                await Delete(entities, context);
                transaction.Commit();
            }
        }

        private static async Task Delete(List<object> entities, DbContext context)
        {
            // The loader lists each dependent after its principal: the reverse order removes
            // dependents first.
            for (var i = entities.Count - 1; i >= 0; i--)
            {
                context.Entry(entities[i]).State = EntityState.Deleted;
            }

            await context.SaveChangesAsync();
        }
    }

    /// <summary>
    /// Loads an entity with only the keys of its dependents; no caller asks it for more than
    /// being bound.
    /// </summary>
    [Bind]
    public class PersistenceEngineEntitySkeletonLoader : IPersistenceEngineEntitySkeletonLoader
    {
    }

    /// <summary>
    /// Copies an entity with its dependents (the entities its collection navigations reach) from
    /// one context into another, and deletes an entity with its dependents. References to
    /// entities outside the copied graph keep their key values.
    /// </summary>
    [Bind]
    public class PersistenceEngine : IPersistenceEngine
    {
        private readonly IPersistenceEngineEntityMapsBuilder _entityMapsBuilder;
        private readonly IPersistenceEngineEntityLoader _entityLoader;
        private readonly IPersistenceEngineEntityDeleter _entityDeleter;

        public PersistenceEngine(IPersistenceEngineEntityMapsBuilder entityMapsBuilder, IPersistenceEngineEntityLoader entityLoader, IPersistenceEngineEntityDeleter entityDeleter)
        {
            _entityMapsBuilder = entityMapsBuilder;
            _entityLoader = entityLoader;
            _entityDeleter = entityDeleter;
        }

        /// <summary>
        /// With preserveIdentity the copies keep their keys, else the destination gives new ones
        /// and the dependents' foreign keys follow. The destination context already stands on its
        /// schema (destinationSchemaName names it).
        /// </summary>
        public async Task<List<object>> InsertEntity<T>(IBaseDbContext sourceDbContext, IBaseDbContext destinationDbContext, T entity, bool preserveIdentity, SchemaName? destinationSchemaName = null) where T : class
        {
            var source = (DbContext)sourceDbContext;
            var destination = (DbContext)destinationDbContext;
            var maps = (PersistenceEngineEntityMaps)_entityMapsBuilder.BuildMaps<T>();
            var entities = await (Task<List<object>>)_entityLoader.Load(entity, sourceDbContext, maps);

            var copies = new Dictionary<object, object>();
            foreach (var sourceEntity in entities)
            {
                copies.Add(sourceEntity, Copy(source, sourceEntity, preserveIdentity));
            }

            // Each copy is put in the copied principal's collection, so the context sets its
            // foreign keys from the principal's new key on save.
            foreach (var sourceEntity in entities)
            {
                foreach (var navigation in PersistenceEngineEntityLoader.GetNavigations(source, maps, sourceEntity))
                {
                    var children = ((IEnumerable)navigation.GetValue(sourceEntity) ?? new object[0]).Cast<object>().ToList();
                    if (children.Count == 0)
                    {
                        continue;
                    }

                    var copy = copies[sourceEntity];
                    var collection = navigation.GetValue(copy);
                    if (collection == null)
                    {
                        collection = Activator.CreateInstance(typeof(List<>).MakeGenericType(PersistenceEngineEntityMapsBuilder.GetElementType(navigation.PropertyType)));
                        navigation.SetValue(copy, collection);
                    }

                    foreach (var child in children)
                    {
                        ((IList)collection).Add(copies[child]);
                    }
                }
            }

            var rootCopy = copies[entity];
            destination.Set(rootCopy.GetType()).Add(rootCopy);
            await destination.SaveChangesAsync();

            return entities.Select(e => copies[e]).ToList();
        }

        public async Task DeleteEntity<T>(IBaseDbContext dbContext, T entity) where T : class
        {
            var maps = _entityMapsBuilder.BuildMaps<T>();
            var entities = await (Task<List<object>>)_entityLoader.Load(entity, dbContext, maps);
            await _entityDeleter.DeleteAsync(entities, dbContext, maps, true);
        }

        /// <summary>
        /// A new instance of the entity's own (not proxy) type with its scalar properties; the key
        /// is reset unless the identity is preserved.
        /// </summary>
        private static object Copy(DbContext source, object entity, bool preserveIdentity)
        {
            var type = ObjectContext.GetObjectType(entity.GetType());
            var copy = Activator.CreateInstance(type);
            var entityType = PersistenceEngineEntityLoader.GetEntityType(source, type);
            var keys = entityType == null ? new HashSet<string>() : new HashSet<string>(entityType.KeyMembers.Select(k => k.Name));
            var scalars = entityType == null
                ? new HashSet<string>()
                : new HashSet<string>(entityType.Properties.Select(p => p.Name));

            foreach (var property in type.GetProperties(BindingFlags.Public | BindingFlags.Instance).Where(p => p.CanRead && p.CanWrite && scalars.Contains(p.Name)))
            {
                if (!preserveIdentity && keys.Contains(property.Name) && keys.Count == 1)
                {
                    continue;
                }

                property.SetValue(copy, property.GetValue(entity));
            }

            return copy;
        }
    }
}
