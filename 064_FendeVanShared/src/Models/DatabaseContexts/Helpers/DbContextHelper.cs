using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Data.Entity.ModelConfiguration;
using System.Linq;
using System.Reflection;

namespace FendeVan.Shared.Models.DatabaseContexts.Helpers
{
    /// <summary>
    /// Builds a context's model from its entity sets and the entity maps that configure them.
    /// </summary>
    public static class DbContextHelper
    {
        /// <summary>
        /// The entity types of the context type's IDbSet&lt;T&gt; properties.
        /// </summary>
        public static IList<Type> ExtractTypeFromIDbSetProperties(Type contextType)
        {
            return contextType.GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .Select(property => property.PropertyType)
                .Where(type => type.IsGenericType && type.GetGenericTypeDefinition() == typeof(IDbSet<>))
                .Select(type => type.GetGenericArguments()[0])
                .Distinct()
                .ToList();
        }

        /// <summary>
        /// The map types (EntityTypeConfiguration&lt;T&gt;) of the given entity types found in the
        /// assembly and namespace of the anchor map type.
        /// </summary>
        public static IList<Type> ExtractMapTypesFromBaseTypes(Type anchorMapType, IList<Type> entityTypes)
        {
            return anchorMapType.Assembly.GetTypes()
                .Where(type => type.IsClass && !type.IsAbstract && type.Namespace == anchorMapType.Namespace
                               && type.BaseType != null && type.BaseType.IsGenericType
                               && type.BaseType.GetGenericTypeDefinition() == typeof(EntityTypeConfiguration<>)
                               && entityTypes.Contains(type.BaseType.GetGenericArguments()[0]))
                .ToList();
        }

        /// <summary>
        /// Ignores the subtypes of the given entity types that stand in a namespace from which the
        /// context holds no set: they belong to another part's context compiled in the same
        /// assembly (e.g. Quanedor's IPA...Ex types under a FendeVan.Core context), which Entity
        /// Framework would otherwise map as derived types.
        /// </summary>
        public static void IgnoreOtherPartsSubtypes(DbModelBuilder modelBuilder, IList<Type> entityTypes)
        {
            var namespaces = entityTypes.Select(type => type.Namespace).Distinct().ToList();
            foreach (var subtype in entityTypes.SelectMany(type => type.Assembly.GetTypes()).Distinct()
                .Where(type => type.IsClass && !namespaces.Contains(type.Namespace)
                               && entityTypes.Any(entityType => type.IsSubclassOf(entityType))))
            {
                modelBuilder.Ignore(new[] { subtype });
            }
        }

        /// <summary>
        /// Builds each map with the schema and flag given and adds it to the model. A null schema
        /// leaves each map its own default; maps whose default schema is "dbo" hold the tables
        /// shared by all schemas and keep it.
        /// </summary>
        public static void CreateAndConfiguration(DbModelBuilder modelBuilder, IList<Type> mapTypes, string schema, bool skipFlag)
        {
            foreach (var mapType in mapTypes)
            {
                var constructor = mapType.GetConstructors().OrderByDescending(c => c.GetParameters().Length).First();
                var parameters = constructor.GetParameters();
                var arguments = new object[parameters.Length];
                for (var i = 0; i < parameters.Length; i++)
                {
                    if (parameters[i].ParameterType == typeof(string))
                    {
                        var defaultSchema = parameters[i].HasDefaultValue ? parameters[i].DefaultValue as string : null;
                        arguments[i] = schema == null || defaultSchema == "dbo" ? defaultSchema : schema;
                    }
                    else if (parameters[i].ParameterType == typeof(bool))
                    {
                        arguments[i] = skipFlag;
                    }
                    else
                    {
                        arguments[i] = parameters[i].HasDefaultValue ? parameters[i].DefaultValue : null;
                    }
                }
                modelBuilder.Configurations.Add((dynamic)constructor.Invoke(arguments));
            }
        }
    }
}
