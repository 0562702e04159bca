/*
 * Checks the migration projects three ways. It compares the newest migration's stored model with
 * the model the context builds now, runs every migration's Up to confirm its scripts are found,
 * and migrates a real catalog step by step to see rows linked by a data-moving migration. For the
 * model check, the stored target is decompressed from its compressed EDMX form, and the live model
 * is rebuilt by reflection from the context's IDbSet properties and its OnModelCreating. Both
 * sides then go through StoreModel so that only the storage part is compared.
 */
using System;
using System.Data.Entity;
using System.Data.SqlClient;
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
            // Migration ids begin with a timestamp, so ordinal order is date order:
            // "201504171913373_OwnerPortfolioHolderFK" sorts after
            // "201504161947434_AddReportFile". Last then picks the newest. Last throws when the
            // namespace holds no migration that has metadata.
            var lastMigration = typeof(ScriptMigrationHelper).Assembly.GetTypes()
                .Where(t => t.Namespace == configurationType.Namespace && typeof(DbMigration).IsAssignableFrom(t) && typeof(IMigrationMetadata).IsAssignableFrom(t))
                .Select(t => (IMigrationMetadata)Activator.CreateInstance(t))
                .OrderBy(m => m.Id, StringComparer.Ordinal).Last();
            XDocument target;
            // Target holds the model as base64 text of gzip-compressed EDMX XML, so it is decoded
            // and decompressed before it is parsed.
            using (var gzip = new GZipStream(new MemoryStream(Convert.FromBase64String(lastMigration.Target)), CompressionMode.Decompress))
            {
                target = XDocument.Load(gzip);
            }

            // This relies on the configuration deriving directly from
            // DbMigrationsConfiguration<TContext>, whose single generic argument is the context
            // type.
            var contextType = configurationType.BaseType.GetGenericArguments()[0];
            var modelBuilder = new DbModelBuilder();
            // Each IDbSet<T> property registers its entity under the property's name as entity set
            // name, as a context's own set discovery would. Without this, the set names would
            // differ from those in the target. Properties typed otherwise, such as DbSet<T>, are
            // not matched by this filter.
            foreach (var set in contextType.GetProperties().Where(p => p.PropertyType.IsGenericType && p.PropertyType.GetGenericTypeDefinition() == typeof(IDbSet<>)))
            {
                modelBuilder.RegisterEntityType(set.PropertyType.GetGenericArguments()[0]);
                // Entity<T> is generic, so it is built for each entity type by reflection and its
                // HasEntitySetName is called on the returned configuration.
                var entity = typeof(DbModelBuilder).GetMethod("Entity").MakeGenericMethod(set.PropertyType.GetGenericArguments()[0]).Invoke(modelBuilder, null);
                entity.GetType().GetMethod("HasEntitySetName").Invoke(entity, new object[] { set.Name });
            }
            // OnModelCreating is protected, hence the NonPublic flag. It runs after the sets are
            // registered, so the context's own mapping applies on top of them. The context needs a
            // parameterless constructor.
            contextType.GetMethod("OnModelCreating", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(Activator.CreateInstance(contextType), new object[] { modelBuilder });
            var current = new XDocument();
            using (var writer = current.CreateWriter())
            {
                // Building for SqlClient with the "2012" manifest token gives the SQL Server store
                // model, and WriteEdmx lays it out like the target so the two can be compared.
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
            // The null check matters because types outside any namespace would make StartsWith
            // throw. Up only records its operations, so resource lookups are exercised without a
            // database.
            foreach (var migrationType in typeof(ScriptMigrationHelper).Assembly.GetTypes()
                .Where(t => t.Namespace != null && (t.Namespace.StartsWith("FendeVan.Core.Migrations") || t.Namespace.StartsWith("FendeVan.Clients.Quanedor.Web.Migrations")) && typeof(DbMigration).IsAssignableFrom(t)))
            {
                ((DbMigration)Activator.CreateInstance(migrationType)).Up();
            }
        }

        /// <summary>
        /// A 2015 migration run on a catalog whose tables hold rows links them as its new foreign
        /// key wants (the query counts the rows so linked), on a catalog of the SQL Server stand-in.
        /// The Snapshot migrations run after the Common ones, as the desktop runs them.
        /// </summary>
        [Theory]
        [InlineData(typeof(FendeVan.Core.Migrations.Common.Configuration), "201504161947434_AddReportFile", "201504171913373_OwnerPortfolioHolderFK",
            "INSERT INTO Common.tblParticipant (AccessId, Notify, LinkNotify, NotifyCount, CategoryGroupId, LineOfAuthorityCodeId) VALUES (0, 0, 0, 0, 0, 0); INSERT INTO Common.tblOwner DEFAULT VALUES; INSERT INTO Common.tblPortfolioHolder DEFAULT VALUES",
            "SELECT COUNT(*) FROM Common.tblOwner o, Common.tblPortfolioHolder h WHERE o.ParticipantId = 1 AND h.ParticipantId = 1")]
        [InlineData(typeof(FendeVan.Core.Migrations.Snapshot.Configuration), "201504161948140_AddReportFile", "201504171914248_OwnerPortfolioHolderFK",
            "INSERT INTO Snapshot.tblParticipant (ParticipantId, SnapshotId, Gender, IsSmoking, HostID) VALUES (7, 0, 0, 0, 0); INSERT INTO Snapshot.tblOwner (OwnerId) VALUES (7); INSERT INTO Snapshot.tblPortfolioHolder (PortfolioHolderId) VALUES (7)",
            "SELECT COUNT(*) FROM Snapshot.tblOwner o, Snapshot.tblPortfolioHolder h WHERE o.ParticipantId = 7 AND h.ParticipantId = 7")]
        [InlineData(typeof(FendeVan.Core.Migrations.Common.Configuration), "201506251537291_ADD_CaseTransactionInPolicy", "201507021527174_RefactorGraph",
            "INSERT INTO dbo.tblAgent (LoginId) VALUES ('a'); INSERT INTO Common.tblPortfolio (CaseType, CaseStatus, AgentId) VALUES (0, 0, 1); INSERT INTO Common.tblPolicy (PolicyNumber, PolicyType, PolicyStatus, ContractData, PortfolioId, PolicyProductCode) VALUES ('1', 0, 0, '', 1, '1'); INSERT INTO Common.tblAnnuity (PolicyId, ValuationCode, CurrentTotalFund, InvestmentGrowthCode, WdlPercentageType) VALUES (1, 0, 0, 0, 0); INSERT INTO dbo.tblGraphOption (GraphOptionId, GraphOptionCode, GraphOptionDescription) VALUES (1, 'a', 'a'); INSERT INTO Common.tblGraphGraphOption (GraphOptionId, AnnuityId) VALUES (1, 1)",
            "SELECT COUNT(*) FROM Common.tblGraphGraphOption o JOIN Common.tblGraph g ON g.GraphId = o.GraphId WHERE g.AnnuityId = 1")]
        [InlineData(typeof(FendeVan.Core.Migrations.Snapshot.Configuration), "201506251538307_ADD_CaseTransactionInPolicy", "201507021528319_RefactorGraph",
            "INSERT INTO dbo.tblAgent (LoginId) VALUES ('a'); INSERT INTO Snapshot.tblPortfolio (PortfolioId, AgentId, Handling, CreateUser, UpdateUser) VALUES (1, 1, 0, '2015-07-01', '2015-07-01'); INSERT INTO Snapshot.tblPolicy (PolicyId, PortfolioId, PolicySignMark, PolicyNumber, PolicyMathematicalReserve, PolicyClosed, ExcessRate, OriginalNumberOfPolicy, PolicyPaused, PolicyProductCode) VALUES (1, 1, 0, '1', 0, 0, 0, 0, 0, '1'); INSERT INTO Snapshot.tblAnnuity (AnnuityId, PolicyId, CustomizationId, MasterId, AgencyId, UserId) VALUES (1, 1, 0, 0, 0, 0); INSERT INTO dbo.tblGraphOption (GraphOptionId, Code, DataType, IsObligatory) VALUES (1, 'a', 0, 0); INSERT INTO Snapshot.tblGraphGraphOption (GraphGraphOptionId, GraphOptionId, AnnuityId) VALUES (1, 1, 1)",
            "SELECT COUNT(*) FROM Snapshot.tblGraphGraphOption o JOIN Snapshot.tblGraph g ON g.GraphId = o.GraphId WHERE g.AnnuityId = 1")]
        public void Migration_links_the_rows_it_finds(Type configurationType, string before, string migration, string rows, string linked)
        {
            const string connectionString = "Data Source=127.0.0.1,14330;Initial Catalog=FendeVanMigrationTargetTests;User ID=sa;Password=sa";
            // The catalog is dropped first so each case migrates from an empty database.
            Database.Delete(connectionString);
            var connectionInfo = new DbConnectionInfo(connectionString, "System.Data.SqlClient");
            // The Snapshot cases need the Common schema in place, so Common is first migrated to
            // its latest migration.
            if (configurationType != typeof(FendeVan.Core.Migrations.Common.Configuration))
            {
                new DbMigrator(new FendeVan.Core.Migrations.Common.Configuration { TargetDatabase = connectionInfo }).Update();
            }
            var configuration = (DbMigrationsConfiguration)Activator.CreateInstance(configurationType);
            configuration.TargetDatabase = connectionInfo;
            // This migrates only up to the migration just before the one under test, so the
            // inserted rows take the older table shapes.
            new DbMigrator(configuration).Update(before);
            using (var connection = new SqlConnection(connectionString))
            {
                connection.Open();
                new SqlCommand(rows, connection).ExecuteNonQuery();
                // Only the migration under test runs here, on the rows just inserted in the same
                // catalog.
                new DbMigrator(configuration).Update(migration);
                // ExecuteScalar returns the count boxed, and it must equal 1: exactly one pair of
                // rows linked.
                Assert.Equal(1, new SqlCommand(linked, connection).ExecuteScalar());
            }
        }

        /// <summary>
        /// Single throws unless the document has exactly one StorageModels element. Each entity
        /// type and entity set is compared as its XML text, sorted ordinally so that declaration
        /// order does not matter while attribute text still must match.
        /// </summary>
        private static string[] StoreModel(XDocument edmx)
        {
            // Tables with their columns and keys, in any order.
            return edmx.Descendants().Single(e => e.Name.LocalName == "StorageModels").Descendants()
                .Where(e => e.Name.LocalName == "EntityType" || e.Name.LocalName == "EntitySet")
                .Select(e => e.ToString()).OrderBy(e => e, StringComparer.Ordinal).ToArray();
        }
    }
}
