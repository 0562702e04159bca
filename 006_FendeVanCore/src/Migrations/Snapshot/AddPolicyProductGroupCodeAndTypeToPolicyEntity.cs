namespace FendeVan.Core.Migrations.Snapshot
{
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Linq;
    using System.Resources;

    [GeneratedCode("EntityFramework.Migrations", "6.1.1-30610")]
    public sealed class AddPolicyProductGroupCodeAndTypeToPolicyEntity : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(AddPolicyProductGroupCodeAndTypeToPolicyEntity));
        
        string IMigrationMetadata.Id
        {
            get { return "201508061836473_AddPolicyProductGroupCodeAndTypeToPolicyEntity1"; }
        }
        
        string IMigrationMetadata.Source
        {
            get { return null; }
        }
        
        string IMigrationMetadata.Target
        {
            get { return Resources.GetString("Target"); }
        }
        
          public override void Up()
        {
            AddColumn("Snapshot.tblPolicy", "PolicyProductType", c => c.Int());
            AddColumn("Snapshot.tblPolicy", "PolicyProductGroupCode", c => c.Int());


            var scriptMigrationHelper = new ScriptMigrationHelper(typeof(AddPolicyProductGroupCodeAndTypeToPolicyEntity).Assembly);
            scriptMigrationHelper.MergeScriptsAndAdd(new string[]
                                                     {
                                                         "FendeVan.Core.Migrations.Scripts.Common.PolicyProductsInformation.sql",
                                                         "FendeVan.Core.Migrations.Scripts.Common.PopulatePolicyProductGroupCodeAndTypeColumnInSnapshot.sql"
                                                     });

            if(!scriptMigrationHelper.GetScripts().Any()) return;

            foreach(var scriptName in scriptMigrationHelper.GetScripts().Keys)
            {
                string script;
                scriptMigrationHelper.GetScripts().TryGetValue(scriptName, out script);
                Sql(script);
            }

            AlterColumn("Snapshot.tblPolicy", "PolicyProductType", c => c.Int(nullable: false));
            AlterColumn("Snapshot.tblPolicy", "PolicyProductGroupCode", c => c.Int(nullable: false));
        }
        
        public override void Down()
        {
            DropColumn("Snapshot.tblPolicy", "PolicyProductGroupCode");
            DropColumn("Snapshot.tblPolicy", "PolicyProductType");
        }
    }
}
