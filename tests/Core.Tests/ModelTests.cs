/*
 * Builds the model of each listed Entity Framework context offline, as DbContext would, and
 * compiles it, so a mapping error fails here without a database. Entity sets are registered from
 * the context's IDbSet<T> properties. The context's protected OnModelCreating then runs on an
 * instance made without its constructor.
 */
using System.Data.Entity;
using System.Linq;
using System.Data.Entity.Infrastructure;
using System.Reflection;
using System.Runtime.Serialization;
using FendeVan.Clients.Quanedor.Core.Models.DatabaseContext;
using FendeVan.Core.Models.DatabaseContexts;
using FendeVan.Core.Models.DatabaseContexts.Migrations;
using Xunit;

namespace Core.Tests
{
    public class ModelTests
    {
        /// <summary>
        /// Each context the program runs builds its model for SQL Server as DbContext does: its
        /// entity sets registered first, then its OnModelCreating (the schema's maps, and for the
        /// IPA contexts the IPA maps).
        /// </summary>
        [Theory]
        [InlineData(typeof(IPAFendeVanDbContext))]
        [InlineData(typeof(IPASnapshotDbContext))]
        [InlineData(typeof(FendeVanDbContext))]
        [InlineData(typeof(FendeVanSnapshotDbContext))]
        [InlineData(typeof(FendeVanCaseTemplateDbContext))]
        [InlineData(typeof(CommonMigrationDbContext))]
        [InlineData(typeof(SnapshotMigrationDbContext))]
        [InlineData(typeof(CaseTemplateMigrationDbContext))]
        [InlineData(typeof(IdentityInsertFendeVanDbContext))]
        public void Context_model_builds(System.Type contextType)
        {
            var modelBuilder = new DbModelBuilder();
            // Only properties typed IDbSet<T> are taken; a property declared as DbSet<T> has
            // DbSet<> as its generic definition and is skipped.
            foreach (var set in contextType.GetProperties().Where(p => p.PropertyType.IsGenericType && p.PropertyType.GetGenericTypeDefinition() == typeof(IDbSet<>)))
            {
                modelBuilder.RegisterEntityType(set.PropertyType.GetGenericArguments()[0]);
                // Entity<T>() is called by reflection because T is known only at run time;
                // HasEntitySetName gives the set the property's name, as DbContext does.
                var entity = typeof(DbModelBuilder).GetMethod("Entity").MakeGenericMethod(set.PropertyType.GetGenericArguments()[0]).Invoke(modelBuilder, null);
                entity.GetType().GetMethod("HasEntitySetName").Invoke(entity, new object[] { set.Name });
            }
            // No constructor runs, so no connection is made, and OnModelCreating must work from
            // the model builder alone.
            var context = FormatterServices.GetUninitializedObject(contextType);
            contextType.GetMethod("OnModelCreating", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(context, new object[] { modelBuilder });

            // The provider manifest token 2008 builds the store model for SQL Server 2008, and
            // mapping errors surface in Build or Compile.
            var model = modelBuilder.Build(new DbProviderInfo("System.Data.SqlClient", "2008"));

            Assert.NotNull(model.Compile());
        }
    }
}
