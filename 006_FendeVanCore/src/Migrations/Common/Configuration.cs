/*
 * Sets up Entity Framework migrations for the Common database context, so that only explicit
 * migration classes run and SQL Server migration SQL comes from a custom generator.
 */
using System.Data.Entity.Migrations;
using FendeVan.Core.Models.DatabaseContexts.Migrations;
using FendeVan.Shared.Migrations.SqlGenerators.ExtendingMigrations.Migrations;

namespace FendeVan.Core.Migrations.Common
{
    /// <summary>
    /// Configuration for the Common Database
    /// </summary>
    public sealed class Configuration : DbMigrationsConfiguration<CommonMigrationDbContext>
    {
        public Configuration()
        {
            // Only use explicit migration versions
            AutomaticMigrationsEnabled = false;
            // New migrations are scaffolded into this folder, which matches the namespace of the
            // existing Common migration classes.
            MigrationsDirectory = @"Migrations\Common";
            // The custom generator applies only to the System.Data.SqlClient provider.
            SetSqlGenerator("System.Data.SqlClient", new FendeVanSqlServerMigrationSqlGenerator());
        }
    }
}
