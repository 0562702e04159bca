/*
 * Adds product type and group code columns to the CaseTemplate policy table, fills them by running
 * embedded SQL scripts, and then makes both columns required.
 */
using System.Data.Entity.Migrations;
using System.Linq;

namespace FendeVan.Core.Migrations.CaseTemplate
{
    public partial class AddPolicyProductGroupCodeAndTypeToPolicyEntity : DbMigration
    {
        public override void Up()
        {
            AddColumn("CaseTemplate.tblPolicy", "PolicyProductType", c => c.Int());
            AddColumn("CaseTemplate.tblPolicy", "PolicyProductGroupCode", c => c.Int());
            var migrationHelper = new ScriptMigrationHelper(typeof(AddPolicyProductGroupCodeAndTypeToPolicyEntity).Assembly);
            migrationHelper.MergeScriptsAndAdd(
                "FendeVan.Core.Migrations.Scripts.Common.PolicyProductsInformation.sql",
                "FendeVan.Core.Migrations.Scripts.Common.PopulatePolicyProductGroupCodeAndTypeColumnInCaseTemplate.sql"
                );

            // If the helper yields no scripts, Up returns here, so the columns are added but the
            // AlterColumn calls below are skipped and both stay nullable.
            if (!migrationHelper.GetScripts().Any())
                return;

            var scripts = migrationHelper.GetScripts();

            foreach (var key in scripts.Keys)
            {
                string script;
                scripts.TryGetValue(key, out script);
                Sql(script);
            }

            // Tightening to NOT NULL comes after the scripts so that existing rows already hold
            // values; any row still null would make this alter fail.
            AlterColumn("CaseTemplate.tblPolicy", "PolicyProductType", c => c.Int(nullable: false));
            AlterColumn("CaseTemplate.tblPolicy", "PolicyProductGroupCode", c => c.Int(nullable: false));
        }
        
        public override void Down()
        {
            DropColumn("CaseTemplate.tblPolicy", "PolicyProductGroupCode");
            DropColumn("CaseTemplate.tblPolicy", "PolicyProductType");
        }
    }
}
