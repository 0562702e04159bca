namespace FendeVan.Clients.Quanedor.Web.Migrations.IPAFendeVanDbContext
{
    using FendeVan.Core.Migrations;
    using System;
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Resources;

    [GeneratedCode("EntityFramework.Migrations", "6.1.3-40302")]
    public sealed class Common_L4_6 : DbMigration, System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(Common_L4_6));
        
        string System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata.Id
        {
            get { return "201801221448472_Common_L4_6"; }
        }
        
        string System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata.Source
        {
            get { return null; }
        }
        
        string System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata.Target
        {
            get { return Resources.GetString("Target"); }
        }

        public override void Up()
        {
            DropColumn("dbo.IEBT1020_Profession", "Classe");

            ScriptMigrationHelper helper = new ScriptMigrationHelper(typeof(Common_L4).Assembly);
            helper.AddScript("VALVIVIO.IPA.Service.Core.Models.Migrations.Scripts.Initial_L4.sql");
            helper.AddScript("VALVIVIO.IPA.Service.Core.Models.Migrations.Scripts.ChargementProf.sql");
            var scripts = helper.GetScripts();
            foreach(var script in scripts.Keys)
            {
                string contents;
                scripts.TryGetValue(script, out contents);
                Sql(contents);
            }
        }

        public override void Down()
        {
            AddColumn("dbo.IEBT1020_Profession", "Classe", c => c.String(nullable: false, maxLength: 2));
        }
    }
}
