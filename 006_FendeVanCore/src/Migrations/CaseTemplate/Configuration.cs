/*
 * Configures Entity Framework migrations for the case-template migration context: migrations are
 * never applied automatically, they live in Migrations\CaseTemplate, and a custom generator writes
 * the SQL.
 */
namespace FendeVan.Core.Migrations.CaseTemplate
{
    using System.Data.Entity.Migrations;
    using FendeVan.Core.Models.DatabaseContexts.Migrations;
    using FendeVan.Shared.Migrations.SqlGenerators.ExtendingMigrations.Migrations;

    public sealed class Configuration : DbMigrationsConfiguration<CaseTemplateMigrationDbContext>
    {
        public Configuration()
        {
            AutomaticMigrationsEnabled = false;
            
            MigrationsDirectory = @"Migrations\CaseTemplate";
            
            // The provider name ties this generator only to the SqlClient provider.
            SetSqlGenerator("System.Data.SqlClient", new FendeVanSqlServerMigrationSqlGenerator());
        }
    }
}
