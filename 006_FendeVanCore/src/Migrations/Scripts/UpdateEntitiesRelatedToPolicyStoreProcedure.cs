/*
 * Registers two SQL scripts with ScriptMigrationHelper and passes every entry it then holds to Sql
 * when migrating up; Down is left empty.
 */
using FendeVan.Shared.Migrations.Helpers;
using System.Data.Entity.Migrations;

namespace FendeVan.Core.Migrations.Scripts
{    
    public partial class UpdateEntitiesRelatedToPolicyStoreProcedure : DbMigration
    {
        public override void Up()
        {
            ScriptMigrationHelper scriptMigrationHelper = new ScriptMigrationHelper(typeof(UpdateEntitiesRelatedToPolicyStoreProcedure).Assembly);
            // Registered through SplitScriptByGoStatementAndAddCommandToScriptList, unlike the
            // next script; UpdateCreateGetEntitiesRelatedToPolicySP registers this same script
            // name.
            scriptMigrationHelper.SplitScriptByGoStatementAndAddCommandToScriptList("FendeVan.Core.Migrations.Scripts.CoreMigrations.CreateGetEntitiesRelatedToPolicySP.sql");
            scriptMigrationHelper.AddScript("FendeVan.Core.Migrations.Scripts.CoreMigrations.CreateGetEntitiesRelatedToPortfolioSP.sql");

            // Each entry is fetched by key and passed to Sql on its own, in the order Keys yields
            // them.
            foreach (string key in scriptMigrationHelper.GetScripts().Keys)
            {
                string storeProcedureScriptResult;
                scriptMigrationHelper.GetScripts().TryGetValue(key, out storeProcedureScriptResult);
                this.Sql(storeProcedureScriptResult);
            }
        }

        /// <summary>
        /// With no operations here, rolling back leaves both scripts' changes in place.
        /// </summary>
        public override void Down()
        {
        }
    }
}
