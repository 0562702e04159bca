using System;
using System.Data.Entity;
using System.Data.Entity.Infrastructure;
using System.Data.Entity.Migrations;
using System.Data.Entity.Migrations.Infrastructure;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using FendeVan.Core.Migrations;
using Xunit;

namespace Core.Tests
{
    public class MigrationTargetTests
    {
        /// <summary>
        /// The last migration of each migration context carries that context's current model, so
        /// DbMigrator.Update finds no pending model change (automatic migrations are off): a model
        /// change without a new migration or a new Target.txt fails here.
        /// </summary>
        [Theory]
        [InlineData(typeof(FendeVan.Core.Migrations.Common.Configuration))]
        [InlineData(typeof(FendeVan.Core.Migrations.Snapshot.Configuration))]
        [InlineData(typeof(FendeVan.Core.Migrations.CaseTemplate.Configuration))]
        [InlineData(typeof(FendeVan.Clients.Quanedor.Web.Migrations.IPAFendeVanDbContext.Configuration))]
        [InlineData(typeof(FendeVan.Clients.Quanedor.Web.Migrations.IPASnapshotDbContext.Configuration))]
        [InlineData(typeof(FendeVan.Clients.Quanedor.Web.Migrations.IPAConceptDbContext.Configuration))]
        public void Last_migration_target_is_the_context_model(Type configurationType)
        {
            var lastMigration = typeof(ScriptMigrationHelper).Assembly.GetTypes()
                .Where(t => t.Namespace == configurationType.Namespace && typeof(DbMigration).IsAssignableFrom(t) && typeof(IMigrationMetadata).IsAssignableFrom(t))
                .Select(t => (IMigrationMetadata)Activator.CreateInstance(t))
                .OrderBy(m => m.Id, StringComparer.Ordinal).Last();
            XDocument target;
            using (var gzip = new GZipStream(new MemoryStream(Convert.FromBase64String(lastMigration.Target)), CompressionMode.Decompress))
            {
                target = XDocument.Load(gzip);
            }

            var contextType = configurationType.BaseType.GetGenericArguments()[0];
            var modelBuilder = new DbModelBuilder();
            foreach (var set in contextType.GetProperties().Where(p => p.PropertyType.IsGenericType && p.PropertyType.GetGenericTypeDefinition() == typeof(IDbSet<>)))
            {
                modelBuilder.RegisterEntityType(set.PropertyType.GetGenericArguments()[0]);
                var entity = typeof(DbModelBuilder).GetMethod("Entity").MakeGenericMethod(set.PropertyType.GetGenericArguments()[0]).Invoke(modelBuilder, null);
                entity.GetType().GetMethod("HasEntitySetName").Invoke(entity, new object[] { set.Name });
            }
            contextType.GetMethod("OnModelCreating", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(Activator.CreateInstance(contextType), new object[] { modelBuilder });
            var current = new XDocument();
            using (var writer = current.CreateWriter())
            {
                EdmxWriter.WriteEdmx(modelBuilder.Build(new DbProviderInfo("System.Data.SqlClient", "2012")), writer);
            }

            // The store model (its tables, columns and keys) is what the migrator compares to find
            // pending changes.
            Assert.Equal(StoreModel(target), StoreModel(current));
        }

        /// <summary>
        /// Every migration's Up finds the SQL scripts it reads among the assembly's resources.
        /// </summary>
        [Fact]
        public void Every_migration_finds_its_scripts()
        {
            foreach (var migrationType in typeof(ScriptMigrationHelper).Assembly.GetTypes()
                .Where(t => t.Namespace != null && (t.Namespace.StartsWith("FendeVan.Core.Migrations") || t.Namespace.StartsWith("FendeVan.Clients.Quanedor.Web.Migrations")) && typeof(DbMigration).IsAssignableFrom(t)))
            {
                ((DbMigration)Activator.CreateInstance(migrationType)).Up();
            }
        }

        private static string[] StoreModel(XDocument edmx)
        {
            // Tables with their columns and keys, in any order.
            return edmx.Descendants().Single(e => e.Name.LocalName == "StorageModels").Descendants()
                .Where(e => e.Name.LocalName == "EntityType" || e.Name.LocalName == "EntitySet")
                .Select(e => e.ToString()).OrderBy(e => e, StringComparer.Ordinal).ToArray();
        }
    }
}
