using System;
using System.CodeDom.Compiler;
using System.Data.Entity.Migrations;
using System.Data.Entity.Migrations.Infrastructure;
 
namespace FendeVan.Clients.Quanedor.Web.Migrations.IPAFendeVanDbContext
{
    [GeneratedCode("EntityFramework.Migrations", "6.1.3-40302")]
    public sealed class Common_MVP2_1 : DbMigration, IMigrationMetadata
    {
        public override void Up()
        {
            CreateTable(
                "Common.IEBT2010_DocumentProposition",
                c => new
                    {
                        IdDocumentProposition = c.Int(nullable: false, identity: true),
                        IdPolice = c.Int(nullable: false),
                        UIG = c.Int(nullable: false),
                        NomFichier = c.String(nullable: false, maxLength: 255, unicode: false),
                        ContenuBinaire = c.Binary(nullable: false),
                        DateCreation = c.DateTime(nullable: false),
                    })
                .PrimaryKey(t => t.IdDocumentProposition)
                .ForeignKey("Common.tblPolicy", t => t.IdPolice)
                .Index(t => t.IdPolice);
            
        }
        
        public override void Down()
        {
            DropForeignKey("Common.IEBT2010_DocumentProposition", "IdPolice", "Common.tblPolicy");
            DropIndex("Common.IEBT2010_DocumentProposition", new[] { "IdPolice" });
            DropTable("Common.IEBT2010_DocumentProposition");
        }
        
        string IMigrationMetadata.Id
        {
            get { return "201901092145484_Common_MVP2_1"; }
        }
        
        string IMigrationMetadata.Source
        {
            get { return null; }
        }
        
        string IMigrationMetadata.Target
        {
            get { return Resources.GetString("Target"); }
        }
        private readonly global::System.Resources.ResourceManager Resources = new global::System.Resources.ResourceManager(typeof(Common_MVP2_1));
    }
}
