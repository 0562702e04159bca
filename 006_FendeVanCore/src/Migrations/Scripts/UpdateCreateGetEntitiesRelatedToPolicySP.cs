using System.CodeDom.Compiler;
using System.Data.Entity.Infrastructure;
using System.Data.Entity.Migrations;
using System.Data.Entity.Migrations.Infrastructure;
using System.Resources;
using FendeVan.Shared.Migrations.Helpers;

namespace FendeVan.Core.Migrations.Scripts
{
    public partial class UpdateCreateGetEntitiesRelatedToPolicySP : DbMigration
    {
        /// <summary>
        /// Registers one SQL script through SplitScriptByGoStatementAndAddCommandToScriptList and
        /// passes every entry the helper then holds to Sql; Down is left empty.
        /// </summary>
        public override void Up()
        {
            ScriptMigrationHelper scriptMigrationHelper = new ScriptMigrationHelper(typeof(UpdateCreateGetEntitiesRelatedToPolicySP).Assembly);
            // The same script name is also registered by
            // UpdateEntitiesRelatedToPolicyStoreProcedure, so both migrations run whatever this
            // resource holds at the time they are applied.
            scriptMigrationHelper.SplitScriptByGoStatementAndAddCommandToScriptList("FendeVan.Core.Migrations.Scripts.CoreMigrations.CreateGetEntitiesRelatedToPolicySP.sql");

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
        /// With no operations here, rolling back leaves the script's changes in place.
        /// </summary>
        public override void Down()
        {
        }
    }
}
