/*
 * Registers four SQL scripts with ScriptMigrationHelper and passes every entry it then holds to
 * Sql when migrating up; Down is left empty, so rolling back changes nothing.
 */
using FendeVan.Shared.Migrations.Helpers;
using System.Data.Entity.Migrations;
namespace FendeVan.Core.Migrations.Scripts
{    
    public partial class CreateStatisticsProductUsage : DbMigration
    {
        public override void Up()
        {
            ScriptMigrationHelper scriptMigrationHelper = new ScriptMigrationHelper(typeof(CreateStatisticsProductUsage).Assembly);
            // This first script goes through SplitScriptByGoStatementAndAddCommandToScriptList
            // instead of AddScript; Sql sends each entry as one batch, and SQL Server does not
            // accept GO inside a batch.
            scriptMigrationHelper.SplitScriptByGoStatementAndAddCommandToScriptList("FendeVan.Core.Migrations.Scripts.CoreMigrations.CreateFunctionSplitString.sql");            
            scriptMigrationHelper.AddScript("FendeVan.Core.Migrations.Scripts.CoreMigrations.CreateGetListOfCoveragesSP.sql");
            scriptMigrationHelper.AddScript("FendeVan.Core.Migrations.Scripts.CoreMigrations.CreateGetInsuredCountByIllustrationSP.sql");
            scriptMigrationHelper.AddScript("FendeVan.Core.Migrations.Scripts.CoreMigrations.CreateGetCoverageCountByIllustrationSP.sql");

            // The scripts run in the order GetScripts().Keys yields them, so a later script that
            // needs an earlier one depends on that order.
            foreach (string key in scriptMigrationHelper.GetScripts().Keys)
            {
                string storeProcedureScriptResult;
                scriptMigrationHelper.GetScripts().TryGetValue(key, out storeProcedureScriptResult);
                this.Sql(storeProcedureScriptResult);
            }
        }
        
        public override void Down()
        {
        }
    }
}
