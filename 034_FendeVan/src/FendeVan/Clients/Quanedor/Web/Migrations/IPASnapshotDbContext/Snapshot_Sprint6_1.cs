namespace FendeVan.Clients.Quanedor.Web.Migrations.IPASnapshotDbContext
{
    using System;
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    [GeneratedCode("EntityFramework.Migrations", "6.1.3-40302")]
    public sealed class Snapshot_Sprint6_1 : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(Snapshot_Sprint6_1));
        
        public override void Up()
        {
            AddColumn("Snapshot.tblPortfolio", "IPA_NomIllustrationRecherche", c => c.String(maxLength: 100));
            AddColumn("Snapshot.tblPortfolio", "Discriminator", c => c.String(nullable: false, maxLength: 128));
            AddColumn("Snapshot.tblParticipant", "IPA_NomRecherche", c => c.String(maxLength: 50));
            AddColumn("Snapshot.tblParticipant", "IPA_PrenomRecherche", c => c.String(maxLength: 50));
            AddColumn("Snapshot.IPAPersonneMorale", "IPA_NomRecherche", c => c.String(maxLength: 50));
        }
        
        public override void Down()
        {
            DropColumn("Snapshot.IPAPersonneMorale", "IPA_NomRecherche");
            DropColumn("Snapshot.tblParticipant", "IPA_PrenomRecherche");
            DropColumn("Snapshot.tblParticipant", "IPA_NomRecherche");
            DropColumn("Snapshot.tblPortfolio", "Discriminator");
            DropColumn("Snapshot.tblPortfolio", "IPA_NomIllustrationRecherche");
        }
        
        string IMigrationMetadata.Id
        {
            get { return "201604221533338_Snapshot_Sprint6_1"; }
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
