namespace FendeVan.Clients.Quanedor.Web.Migrations.IPAFendeVanDbContext
{
    using System;
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    [GeneratedCode("EntityFramework.Migrations", "6.1.3-40302")]
    public sealed class Common_Sprint6_1 : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(Common_Sprint6_1));
        
        string IMigrationMetadata.Id
        {
            get { return "201604221532255_Common_Sprint6_1"; }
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
            AddColumn("Common.tblPortfolio", "IPA_NomIllustrationRecherche", c => c.String(maxLength: 100));
            AddColumn("Common.tblPortfolio", "Discriminator", c => c.String(nullable: false, maxLength: 128));
            AddColumn("Common.tblParticipant", "IPA_NomRecherche", c => c.String(maxLength: 50));
            AddColumn("Common.tblParticipant", "IPA_PrenomRecherche", c => c.String(maxLength: 50));
            AddColumn("Common.IPAPersonneMorale", "IPA_NomRecherche", c => c.String(maxLength: 50));
        }
        
        public override void Down()
        {
            DropColumn("Common.IPAPersonneMorale", "IPA_NomRecherche");
            DropColumn("Common.tblParticipant", "IPA_PrenomRecherche");
            DropColumn("Common.tblParticipant", "IPA_NomRecherche");
            DropColumn("Common.tblPortfolio", "Discriminator");
            DropColumn("Common.tblPortfolio", "IPA_NomIllustrationRecherche");
        }
    }
}
