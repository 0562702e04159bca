/*
 * Runs two SQL scripts from this assembly as migration SQL commands, gathering them first through
 * ScriptMigrationHelper and then issuing them one by one.
 */
using System.CodeDom.Compiler;
using System.Data.Entity.Migrations;
using FendeVan.Shared.Migrations.Helpers;
namespace FendeVan.Core.Migrations.Common {
    public partial class CreateSecurityRelatedStoredProcedures : DbMigration {

        public override void Up()
        {
            var scriptMigrationHelper = new ScriptMigrationHelper(typeof(CreateSecurityRelatedStoredProcedures).Assembly);

            scriptMigrationHelper.SplitScriptByGoStatementAndAddCommandToScriptList(
                "FendeVan.Core.Migrations.Scripts.CoreMigrations.CreateGetEntitiesRelatedToPolicySP.sql");
            scriptMigrationHelper.AddScript("FendeVan.Core.Migrations.Scripts.CoreMigrations.CreateGetEntitiesRelatedToPortfolioSP.sql");

            var scripts = scriptMigrationHelper.GetScripts();
            // Each collected script is passed to Sql, which queues it to run when the migration is
            // applied; every key comes from Keys, so TryGetValue always finds its value.
            foreach (var scriptKey in scripts.Keys)
            {
                scripts.TryGetValue(scriptKey, out var value);
                Sql(value);
            }
        }
        public override void Down() {
        }
    }
}
