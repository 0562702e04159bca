namespace FendeVan.Clients.Quanedor.Web.Migrations.IPASnapshotDbContext
{
    using System;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("EntityFramework.Migrations", "6.1.3-40302")]
    public sealed class Snapshot_MVP2_1 : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(Snapshot_MVP2_1));

        string IMigrationMetadata.Id
        {
            get { return "201901092158522_Snapshot_MVP2_1"; }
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
            CreateTable(
                "Snapshot.IEBT2010_DocumentProposition",
                c => new
                    {
                        IdDocumentProposition = c.Int(nullable: false),
                        IdPolice = c.Int(nullable: false),
                        TypeDocumentProposition = c.String(nullable: false, maxLength: 255),
                        Document = c.Binary(nullable: false),
                        DateTimeCreation = c.DateTime(nullable: false),
                    })
                .PrimaryKey(t => t.IdDocumentProposition)
                .ForeignKey("Snapshot.tblPolicy", t => t.IdPolice)
                .Index(t => t.IdPolice);
        }
        
        public override void Down()
        {
            DropForeignKey("Snapshot.IEBT2010_DocumentProposition", "IdPolice", "Snapshot.tblPolicy");
            DropIndex("Snapshot.IEBT2010_DocumentProposition", new[] { "IdPolice" });
            DropTable("Snapshot.IEBT2010_DocumentProposition");
        }
    }
}
