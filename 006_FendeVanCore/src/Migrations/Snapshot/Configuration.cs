namespace FendeVan.Core.Migrations.Snapshot
{
    using FendeVan.Core.Models.DatabaseContexts.Migrations;
    using FendeVan.Shared.Migrations.SqlGenerators.ExtendingMigrations.Migrations;
    using System.Data.Entity;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.History;

    /// <summary>
    /// The migrations configuration class fo the snapshot database.
    /// </summary>
    public sealed class Configuration : DbMigrationsConfiguration<SnapshotMigrationDbContext>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Configuration"/> class.
        /// This initializer instructs Entity Framework not use automatic migrations, and to instead use explicit migrationss.
        /// This initializer also sets the migrations directory for all snapshot migrations to be Migrations\Snapshot. 
        /// This initializer also sets the FendeVanSqlServerMigrationSqlGenerator.
        /// </summary>
        public Configuration()
        {
            // With automatic migrations off, model changes reach the database only through
            // explicit migration classes.
            this.AutomaticMigrationsEnabled = false;
            // Add-Migration writes new snapshot migrations into this folder.
            this.MigrationsDirectory = "Migrations\\Snapshot";
            // Only the System.Data.SqlClient provider gets the custom generator; other providers
            // keep their default.
            this.SetSqlGenerator("System.Data.SqlClient", new FendeVanSqlServerMigrationSqlGenerator());
        }
    }
}
