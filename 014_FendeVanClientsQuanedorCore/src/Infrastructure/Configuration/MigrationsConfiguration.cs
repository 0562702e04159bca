/*
 * Runs Entity Framework code-first migrations at startup against the "FendeVan" connection string,
 * but only when its provider is System.Data.SqlClient and DesktopMode is missing or false.
 * Initializers for the three core contexts are cleared first, so opening those contexts applies no
 * initializer of its own. One DbConnectionInfo is then shared by migrators for the core schema,
 * the snapshot schema and three Quanedor contexts, run in that fixed order. A SqlException with
 * the exact CreatedOn column message is swallowed, and any other is rethrown.
 */
namespace FendeVan.Clients.Quanedor.Core.Infrastructure.Configuration
{
    #region Using Directives

    using System.Configuration;
    using System.Data.Entity;
    using System.Data.Entity.Infrastructure;
    using System.Data.Entity.Migrations;
    using System.Data.SqlClient;

    using FendeVan.Core.Migrations.Common;
    using FendeVan.Core.Migrations.Snapshot;
    using FendeVan.Core.Models.DatabaseContexts;

    #endregion

    /// <summary>
    /// Brings the main and snapshot schemas, then the Quanedor contexts', up to date at startup,
    /// only for SQL Server connections.
    /// </summary>
    public class MigrationsConfiguration
    {
        public static void Start()
        {
            // The same name, "FendeVan", is passed to DbConnectionInfo below, so the provider
            // check and the migrations concern one entry.
            var connectionString = ConfigurationManager.ConnectionStrings["FendeVan"];
            // A blank provider name also skips migrations, and the comparison ignores case, so
            // "system.data.sqlclient" passes.
            if (string.IsNullOrEmpty(connectionString.ProviderName) ||
                                !connectionString.ProviderName.Equals("System.Data.SqlClient",
                                                                      System.StringComparison.OrdinalIgnoreCase))
            {
                return;
            }

            Database.SetInitializer<FendeVanDbContext>(null);
            Database.SetInitializer<FendeVanSnapshotDbContext>(null);
            Database.SetInitializer<FendeVanCaseTemplateDbContext>(null);

            try
            {
                // A missing setting counts as "False", so migrations run unless DesktopMode holds
                // some other value, such as "True".
                var desktopMode = ConfigurationManager.AppSettings["DesktopMode"] ?? bool.FalseString;

                if (desktopMode.Equals(bool.FalseString, System.StringComparison.InvariantCultureIgnoreCase))
                {
                    // Every migrator below targets this connection, whatever database its
                    // configuration names.
                    var dbConnectionInfo = new DbConnectionInfo("FendeVan");

                    var configuration = new FendeVan.Core.Migrations.Common.Configuration { TargetDatabase = dbConnectionInfo };

                    var migrator = new DbMigrator(configuration);
                    // Update with no argument migrates to the latest migration.
                    migrator.Update();

                    var snapshotConfiguration = new FendeVan.Core.Migrations.Snapshot.Configuration() { TargetDatabase = dbConnectionInfo };

                    var snapshotMigrator = new DbMigrator(snapshotConfiguration);
                    snapshotMigrator.Update();

                    // Then the Quanedor contexts', in the desktop's order (its DatabaseMigrationProvider).
                    foreach (var clientConfiguration in new DbMigrationsConfiguration[]
                    {
                        new FendeVan.Clients.Quanedor.Web.Migrations.IPAFendeVanDbContext.Configuration(),
                        new FendeVan.Clients.Quanedor.Web.Migrations.IPASnapshotDbContext.Configuration(),
                        new FendeVan.Clients.Quanedor.Web.Migrations.IPAConceptDbContext.Configuration()
                    })
                    {
                        // Each client configuration is pointed at the shared connection before its
                        // migrator is built.
                        clientConfiguration.TargetDatabase = dbConnectionInfo;
                        new DbMigrator(clientConfiguration).Update();
                    }
                }
            }
            catch (SqlException ex)
            {
                // When this message matches, migrators later in the sequence are skipped, because
                // the exception has already left the try block.
                if (ex.Message != "Invalid column name 'CreatedOn'.")
                {
                    throw;
                }
            }
        }
    }
}
