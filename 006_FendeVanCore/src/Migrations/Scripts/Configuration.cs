/*
 * Sets up Entity Framework 6 code-based migrations for the script migration context, with the
 * migration classes kept under Migrations\Scripts.
 */
namespace FendeVan.Core.Migrations.Scripts
{
    using Models.DatabaseContexts.Migrations;
    using System.Data.Entity.Migrations;
    using FendeVan.Shared.Migrations.SqlGenerators.ExtendingMigrations.Migrations;
    using System.Data.Entity.SqlServer;


    public sealed class Configuration : DbMigrationsConfiguration<ScriptMigrationDbContext>
    {
        public Configuration()
        {
            AutomaticMigrationsEnabled = false;
            MigrationsDirectory = @"Migrations\Scripts";

            // Replaces the default SQL Server generator, so this context's migration operations
            // are turned into SQL by the custom generator.
            SetSqlGenerator(SqlProviderServices.ProviderInvariantName, new FendeVanSqlServerMigrationSqlGenerator());
        }
    }
}
