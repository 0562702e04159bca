/*
 * Runs one named SQL script through ScriptMigrationHelper as this migration's Up step, and leaves
 * Down empty.
 */
using FendeVan.Shared.Migrations.Helpers;
using System.Data.Entity.Migrations;
namespace FendeVan.Core.Migrations.Scripts
{
    public partial class AddCountersMetadata : DbMigration
    {
        public override void Up()
        {
            // The helper is built over the assembly of RenameDescriptionColumn, so the script name
            // registered below has to resolve in that assembly.
            ScriptMigrationHelper scriptMigrationHelper = new ScriptMigrationHelper(typeof(RenameDescriptionColumn).Assembly);
            scriptMigrationHelper.AddScript("FendeVan.Core.Migrations.Scripts.Common.PopulatePolicyCountersMetaData.sql");

            // Each registered script is fetched by its key and passed to Sql, which adds it to the
            // operations run when this migration is applied.
            foreach (string key in scriptMigrationHelper.GetScripts().Keys)
            {
                string insertExchangeRateScript;
                scriptMigrationHelper.GetScripts().TryGetValue(key, out insertExchangeRateScript);

                this.Sql(insertExchangeRateScript);
            }
        }

        public override void Down()
        {
            //// Nothing to do here
        }
    }
}
