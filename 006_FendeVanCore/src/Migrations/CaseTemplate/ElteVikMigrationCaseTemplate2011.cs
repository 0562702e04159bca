/*
 * Lets a case's BusinessCardId in CaseTemplate.tblCase be null and drops that table's foreign keys
 * to agents and business cards. It then runs SQL through ScriptMigrationHelper, which is built
 * over this assembly and given a dotted script name. Down undoes each step and runs the paired
 * removal script.
 */
using System.Data.Entity.Core.Metadata.Edm;
using System.Data.Entity.Migrations;
using System.Linq;
using System.Reflection;

using FendeVan.Core.Migrations.Scripts;

namespace FendeVan.Core.Migrations.CaseTemplate
{
    using System.Data.Entity.Migrations;
    
    public partial class ElteVikMigrationCaseTemplate2011 : DbMigration
    {
        public override void Up()
        {
            // The index is dropped before AlterColumn because SQL Server will not alter a column
            // that an index depends on. It is recreated right after.
            DropIndex("CaseTemplate.tblCase", new[] { "BusinessCardId" });
            AlterColumn("CaseTemplate.tblCase", "BusinessCardId", c => c.Int());
            CreateIndex("CaseTemplate.tblCase", "BusinessCardId");
            DropForeignKey("CaseTemplate.tblCase", "AgentId", "dbo.tblAgent");
            DropForeignKey("CaseTemplate.tblCase", "BusinessCardId", "dbo.tblBusinessCard");

            ScriptMigrationHelper scriptHelper = new ScriptMigrationHelper(typeof(ElteVikMigrationCaseTemplate2011).Assembly);
            scriptHelper.AddScript("FendeVan.Core.Migrations.Scripts.Common.AddCreatedBySolveColumnToCaseTemplateAnnuity.sql");
            if (scriptHelper.GetScripts().Any())
            {
                var scripts = scriptHelper.GetScripts();
                foreach (var scriptKey in scripts.Keys)
                {
                    string scriptValue;
                    // The key comes from the same collection's Keys, so the lookup finds it and
                    // scriptValue holds that script's text.
                    scripts.TryGetValue(scriptKey, out scriptValue);
                    // Sql queues the statement, which then runs with the schema operations above
                    // when the migration executes.
                    Sql(scriptValue);
                }
            }
        }
        
        public override void Down()
        {
            DropIndex("CaseTemplate.tblCase", new[] { "BusinessCardId" });
            // This fails if any case row still has a null BusinessCardId by then.
            AlterColumn("CaseTemplate.tblCase", "BusinessCardId", c => c.Int(nullable: false));
            CreateIndex("CaseTemplate.tblCase", "BusinessCardId");
            // The keys are restored only after the column and index are back in place.
            AddForeignKey("CaseTemplate.tblCase", "AgentId", "dbo.tblAgent", "AgentId");
            AddForeignKey("CaseTemplate.tblCase", "BusinessCardId", "dbo.tblBusinessCard", "BusinessCardId");

            ScriptMigrationHelper scriptHelper = new ScriptMigrationHelper(typeof(ElteVikMigrationCaseTemplate2011).Assembly);
            scriptHelper.AddScript("FendeVan.Core.Migrations.Scripts.Common.RemoveCreatedBySolveColumnToCaseTemplateAnnuity.sql");
            if (scriptHelper.GetScripts().Any())
            {
                var scripts = scriptHelper.GetScripts();
                foreach (var scriptKey in scripts.Keys)
                {
                    string scriptValue;
                    scripts.TryGetValue(scriptKey, out scriptValue);
                    Sql(scriptValue);
                }
            }
        }
    }
}
