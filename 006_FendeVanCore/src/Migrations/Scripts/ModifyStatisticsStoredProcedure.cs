namespace FendeVan.Core.Migrations.Scripts
{
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    using FendeVan.Shared.Migrations.Helpers;


    [GeneratedCode("EntityFramework.Migrations", "6.1.3-40302")]
    public sealed class ModifyStatisticsStoredProcedure : DbMigration, IMigrationMetadata
    {
        public override void Up()
        {
            var sh = new ScriptMigrationHelper(typeof(ModifyStatisticsStoredProcedure).Assembly);

            sh.SplitScriptByGoStatementAndAddCommandToScriptList("FendeVan.Core.Migrations.Scripts.CoreMigrations.CreateFunctionSplitString.sql");

            sh.AddScript("FendeVan.Core.Migrations.Scripts.CoreMigrations.CreateGetListOfCoveragesSP.sql");

            sh.AddScript("FendeVan.Core.Migrations.Scripts.CoreMigrations.CreateGetInsuredCountByIllustrationSP.sql");

            sh.AddScript("FendeVan.Core.Migrations.Scripts.CoreMigrations.CreateGetCoverageCountByIllustrationSP.sql");

            var scriptDictionary = sh.GetScripts();

            foreach (var key in scriptDictionary.Keys)
            {
                string script;

                scriptDictionary.TryGetValue(key, out script);
                Sql(script);
            }

        }
        
        public override void Down()
        {
        }
        
        string IMigrationMetadata.Id
        {
            get { return "201811021422042_ModifyStatisticsStoredProcedure"; }
        }
        
        string IMigrationMetadata.Source
        {
            get { return null; }
        }
        string IMigrationMetadata.Target
        {
            get { return Resources.GetString("Target"); }
        }

        private readonly ResourceManager Resources = new ResourceManager(typeof(ModifyStatisticsStoredProcedure));
    }
}
