/*
 * Runs one named SQL script through ScriptMigrationHelper when migrating up; rolling back does
 * nothing.
 */
using FendeVan.Shared.Migrations.Helpers;
using System.Data.Entity.Migrations;
namespace FendeVan.Core.Migrations.Scripts
{
    public partial class AddIssueStateCodeToPolicy : DbMigration
    {
        public override void Up()
        {
            // The helper is built over the assembly of RenameDescriptionColumn rather than this
            // class, so the script name below has to resolve in that assembly.
            ScriptMigrationHelper scriptMigrationHelper = new ScriptMigrationHelper(typeof(RenameDescriptionColumn).Assembly);
            scriptMigrationHelper.AddScript("FendeVan.Core.Migrations.Scripts.Common.PopulatePolicyIssueStateCodeColumn.sql");

            // Each registered script is fetched by key and passed to Sql, which queues it to run
            // with this migration.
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
