namespace FendeVan.Clients.Quanedor.Web.Migrations.IPASnapshotDbContext
{
    using System;
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    [GeneratedCode("EntityFramework.Migrations", "6.1.1-30610")]
    public sealed class Snapshot_Sprint4 : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(Snapshot_Sprint4));
        
        public override void Up()
        {
            CreateTable(
                "Snapshot.IPAPersonneMorale",
                c => new
                    {
                        IPA_PersonneMoraleId = c.Int(nullable: false),
                        IPA_PolicyId = c.Int(nullable: false),
                        IPA_RaisonSocialeNom = c.String(nullable: false, maxLength: 100),
                        IPA_TypeRaisonSociale = c.Int(nullable: false),
                        IPA_EstPreneur = c.Boolean(nullable: false),
                    })
                .PrimaryKey(t => t.IPA_PersonneMoraleId)
                .ForeignKey("Snapshot.tblPolicy", t => t.IPA_PolicyId)
                .Index(t => t.IPA_PolicyId);
            
            AddColumn("Snapshot.tblParticipant", "IPA_EstPreneur", c => c.Boolean());
            AddColumn("Snapshot.tblParticipant", "Discriminator", c => c.String(nullable: false, maxLength: 128));
            AddColumn("Snapshot.tblPolicy", "IPA_CodeProvince", c => c.Int());
            AddColumn("Snapshot.tblPolicy", "Discriminator", c => c.String(nullable: false, maxLength: 128));
            AddColumn("Snapshot.tblCoverage", "IPA_OffrePreferentielle", c => c.Boolean());
            AddColumn("Snapshot.tblCoverage", "Discriminator", c => c.String(nullable: false, maxLength: 128));
        }
        
        public override void Down()
        {
            DropForeignKey("Snapshot.IPAPersonneMorale", "IPA_PolicyId", "Snapshot.tblPolicy");
            DropIndex("Snapshot.IPAPersonneMorale", new[] { "IPA_PolicyId" });
            DropColumn("Snapshot.tblCoverage", "Discriminator");
            DropColumn("Snapshot.tblCoverage", "IPA_OffrePreferentielle");
            DropColumn("Snapshot.tblPolicy", "Discriminator");
            DropColumn("Snapshot.tblPolicy", "IPA_CodeProvince");
            DropColumn("Snapshot.tblParticipant", "Discriminator");
            DropColumn("Snapshot.tblParticipant", "IPA_EstPreneur");
            DropTable("Snapshot.IPAPersonneMorale");
        }
        
        string IMigrationMetadata.Id
        {
            get { return "201602232132376_Snapshot_Sprint4"; }
        }
        
        string IMigrationMetadata.Source
        {
            get { return null; }
        }
        
        string IMigrationMetadata.Target
        {
            get { return Resources.GetString("Target"); }
        }
    }
}
