using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Data.Entity.Infrastructure.Interception;
using System.Data.Entity.ModelConfiguration;
using System.Globalization;
using System.Linq;
using System.Reflection;
using FendeVan.Core.Engines.Persistence.Interceptors;
using FendeVan.Core.Models.Mappings;

namespace FendeVan.Core.Models.DatabaseContexts
{
    /// <summary>
    /// This context should only used when importing and exporting data that explicitly sets ID's of objects.  
    /// By turning off a Primary Key constraint it allows us to insert values directly into the identity column.
    /// </summary>
    public class IdentityInsertFendeVanDbContext : FendeVanDbContext
    {
        /// <summary>
        /// Runs once per AppDomain, so the initializer is cleared and the interceptor registered a
        /// single time. DbInterception.Add is process-wide, so the interceptor sees commands from
        /// every context, not only this one.
        /// </summary>
        static IdentityInsertFendeVanDbContext()
        {
            // Do *not* remove these lines.  They are required to shut off the Initializing of the database by DataContext base.  
            Database.SetInitializer<IdentityInsertFendeVanDbContext>(null);

            // Homebrew interceptor that will maintain a cache of the the database tabel names that have identity columns that we are setting.  This 
            // then protects inserts or updates by *temporarily* turning on and turning off models that we are interacting with.
            DbInterception.Add(new IdentityInsertInterceptor());
        }

        readonly IDbInterceptor _identityInsertInterceptor = null;

        #region Overriden Member Functions

        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            // Cascade deletes are not generated for one-to-many relations, so deleting a parent
            // does not remove its children in the model.
            modelBuilder.Conventions.Remove<System.Data.Entity.ModelConfiguration.Conventions.OneToManyCascadeDeleteConvention>();

            // Get the entity types exposed by the context's IDbSet<> properties
            var baseTypes = GetType()
                .GetProperties()
                .Where(p => p.PropertyType.IsGenericType && p.PropertyType.GetGenericTypeDefinition() == typeof(IDbSet<>))
                .Select(p => p.PropertyType.GetGenericArguments().FirstOrDefault());
            FendeVan.Shared.Models.DatabaseContexts.Helpers.DbContextHelper.IgnoreOtherPartsSubtypes(modelBuilder, baseTypes.ToList());

            // Only classes in AgentMap's namespace qualify, and only if their direct base is
            // EntityTypeConfiguration<T> for a T this context exposes through an IDbSet<T>
            // property. A map deriving from another map is skipped, as is a set declared as
            // DbSet<T>.
            var filteredTypes = Assembly.GetAssembly(typeof(AgentMap)).GetTypes()
                .Where(type => (null != type.Namespace) && (type.Namespace.Equals(typeof (AgentMap).Namespace)))
                .Where(type => type.BaseType != null && type.BaseType.IsGenericType &&
                               type.BaseType.GetGenericTypeDefinition() == typeof(EntityTypeConfiguration<>) &&
                               baseTypes.Any(bt => type.BaseType.GetGenericArguments().FirstOrDefault() == bt));

            // Each map needs a public constructor taking (string, bool), or one that optional
            // parameters can satisfy. "Common" and true are passed to every map.
            foreach (
                var configurationRegistrationInstance in
                    filteredTypes
                        .Where(t => t != null)
                        .ToList()
                        .Select(
                            type =>
                            Activator.CreateInstance(
                                type,
                                BindingFlags.CreateInstance | BindingFlags.Instance | BindingFlags.Public |
                                BindingFlags.OptionalParamBinding, null, new object[]{"Common", true}, CultureInfo.CurrentCulture)).Where(
                        configurationRegistrationInstance => null != configurationRegistrationInstance))
            {
                // Declared dynamic so the generic Configurations.Add overload binds to the map's
                // concrete entity type at runtime.
                dynamic dc = configurationRegistrationInstance;
                modelBuilder.Configurations.Add(dc);
            }
        }

        #endregion
    }
}
