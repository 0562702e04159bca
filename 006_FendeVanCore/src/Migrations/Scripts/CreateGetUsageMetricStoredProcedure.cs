/*
 * Applies one SQL script through ScriptMigrationHelper when migrating up; Down is left empty.
 */
using FendeVan.Shared.Migrations.Helpers;
using System.Data.Entity.Migrations;

namespace FendeVan.Core.Migrations.Scripts
{    
    public partial class CreateGetUsageMetricStoredProcedure : DbMigration
    {
        public override void Up()
        {
            // The helper is built over this class's own assembly, so the script name below has to
            // resolve there.
            ScriptMigrationHelper scriptMigrationHelper = new ScriptMigrationHelper(typeof(CreateGetUsageMetricStoredProcedure).Assembly);
            scriptMigrationHelper.AddScript("FendeVan.Core.Migrations.Scripts.CoreMigrations.CreateGetUsageMetricSP.sql");

            // Every script the helper holds is fetched by key and passed to Sql, which queues it
            // to run with this migration.
            foreach (string key in scriptMigrationHelper.GetScripts().Keys)
            {
                string storeProcedureScriptResult;
                scriptMigrationHelper.GetScripts().TryGetValue(key, out storeProcedureScriptResult);
                this.Sql(storeProcedureScriptResult);
            }
        }

        /// <summary>
        /// With no operations here, rolling back leaves whatever the script created in place.
        /// </summary>
        public override void Down()
        {
        }
    }
}
