/*
 * Adds two non-nullable integer columns to Common.tblPolicy, then runs SQL loaded from this
 * assembly's embedded resources through ScriptMigrationHelper to fill them; Down drops both
 * columns.
 */
namespace FendeVan.Core.Migrations.Common
{
    using System.Data.Entity.Migrations;
    using System.Linq;

    public partial class AddPolicyProductGroupCodeAndTypeToPolicyEntity : DbMigration
    {
        public override void Up()
        {
            AddColumn("Common.tblPolicy", "PolicyProductType", c => c.Int(nullable: false));
            AddColumn("Common.tblPolicy", "PolicyProductGroupCode", c => c.Int(nullable: false));

            var factory = new ScriptMigrationHelper(typeof(AddPolicyProductGroupCodeAndTypeToPolicyEntity).Assembly);

            factory.MergeScriptsAndAdd("FendeVan.Core.Migrations.Scripts.Common.PolicyProductsInformation.sql", "FendeVan.Core.Migrations.Scripts.Common.PopulatePolicyProductGroupCodeAndTypeColumnInCommon.sql");

            var scripts = factory.GetScripts();

            // If the helper yields no scripts, the columns stay added, no SQL runs and AlterColumn
            // is skipped.
            if (scripts.Any())
            {
                foreach (var key in scripts.Keys)
                {
                    string scriptValue = null;
                    // Each key's script text is queued with Sql, so it runs within this migration
                    // after the AddColumn steps above.
                    scripts.TryGetValue(key, out scriptValue);
                    Sql(scriptValue);
                }

                // Restates the same non-nullable int definitions once the scripts have run.
                AlterColumn("Common.tblPolicy", "PolicyProductType", c => c.Int(nullable: false));
                AlterColumn("Common.tblPolicy", "PolicyProductGroupCode", c => c.Int(nullable: false));
            }
        }
        
        public override void Down()
        {
            DropColumn("Common.tblPolicy", "PolicyProductGroupCode");
            DropColumn("Common.tblPolicy", "PolicyProductType");
        }
    }
}
