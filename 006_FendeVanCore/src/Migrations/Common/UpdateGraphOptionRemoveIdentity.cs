/*
 * Runs the SQL script that the helper holds under the given name, built from this migration's
 * assembly, as the upgrade step; rollback does nothing.
 */
namespace FendeVan.Core.Migrations.Common
{
    using System.Data.Entity.Migrations;
    using System.Linq;
    
    public partial class UpdateGraphOptionRemoveIdentity : DbMigration
    {
        public override void Up()
        {
            var scriptMigrationHelper = new ScriptMigrationHelper(typeof(UpdateGraphOptionRemoveIdentity).Assembly);
            scriptMigrationHelper.AddScript("FendeVan.Core.Migrations.Scripts.GraphOptions.UpdateGraphOptionRemoveIdentity.sql");
            // If the helper holds no script, the migration ends without any SQL.
            if (!scriptMigrationHelper.GetScripts().Any()) return;
            var allScripts = scriptMigrationHelper.GetScripts();
            foreach (var script in allScripts.Keys)
            {
                string scriptText;
                // Each key's text comes back through TryGetValue and goes to Sql, which queues it
                // to run with the migration's other operations.
                allScripts.TryGetValue(script, out scriptText);
                this.Sql(scriptText);
            }
        }
        
        public override void Down()
        {
        }
    }
}
