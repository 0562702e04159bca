namespace FendeVan.Clients.Quanedor.Web.Migrations.IPAFendeVanDbContext
{
    using System;
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Reflection;
    using FendeVan.Core.Migrations;
    using System.Resources;

    [GeneratedCode("EntityFramework.Migrations", "6.1.3-40302")]
    public sealed class Common_L4_9 : DbMigration, System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(Common_L4_9));
        
        string System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata.Id
        {
            get { return "201810091721130_Common_L4_9"; }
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
            CreateTable(
                "Common.IEBT2009_ReferenceAppariement",
                c => new
                    {
                        IdReferenceAppariement = c.Int(nullable: false, identity: true),
                        IdEnvoisLot = c.String(nullable: false, maxLength: 15),
                        LotOrdinal = c.String(),
                        RowOrdinal = c.String(),
                        CodeRetour = c.String(maxLength: 2),
                    })
                .PrimaryKey(t => t.IdReferenceAppariement);
            
            AddColumn("Common.tblPolicy", "IdReferenceAppariement", c => c.Int());
            AddColumn("Common.tblPolicy", "NumeroAbf", c => c.Int());
            CreateIndex("Common.tblPolicy", "IdReferenceAppariement");

			AddForeignKey("Common.tblPolicy", "IdReferenceAppariement", "Common.IEBT2009_ReferenceAppariement", "IdReferenceAppariement");
			//Démarrer l'enregistrement des scripts à exécuter.
			ScriptMigrationHelper helper = new ScriptMigrationHelper(typeof(Common_L4).Assembly);
            helper.AddScript("VALVIVIO.IPA.Service.Core.Models.Migrations.Scripts.L4_2_Sprint1.sql");
            helper.AddScript("VALVIVIO.IPA.Service.Core.Models.Migrations.Scripts.L4_2_Profession.sql");
            var scripts = helper.GetScripts();
            foreach (var script in scripts.Keys)
            {
                string contents;
                scripts.TryGetValue(script, out contents);
                Sql(contents);
            }
        }
        

        public override void Down()
        {
            DropForeignKey("Common.tblPolicy", "IdReferenceAppariement", "Common.IEBT2009_ReferenceAppariement");
            DropIndex("Common.tblPolicy", new[] { "IdReferenceAppariement" });
            DropColumn("Common.tblPolicy", "NumeroAbf");
            DropColumn("Common.tblPolicy", "IdReferenceAppariement");
            DropTable("Common.IEBT2009_ReferenceAppariement");
        }

       
    }
}
