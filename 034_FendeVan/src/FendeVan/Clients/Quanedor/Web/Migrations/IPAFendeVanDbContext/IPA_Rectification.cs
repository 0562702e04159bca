using System;
using System.CodeDom.Compiler;
using System.Data.Entity.Migrations;
using System.Data.Entity.Migrations.Infrastructure;
using System.Resources;

namespace FendeVan.Clients.Quanedor.Web.Migrations.IPAFendeVanDbContext
{
    [GeneratedCode("EntityFramework.Migrations", "6.1.1-30610")]
    public sealed class IPA_Rectification : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(IPA_Rectification));

        string IMigrationMetadata.Id
        {
            get { return "201512091529160_IPA_Rectification"; }
        }

        string IMigrationMetadata.Source => null;

        string IMigrationMetadata.Target
        {
            get { return Resources.GetString("Target"); }
        }
        
        public override void Up()
        {
            DropForeignKey("dbo.IPAAgentAssureur", "IPABusinessCardEx_BusinessCardId", "dbo.tblBusinessCard");
            DropForeignKey("dbo.IPACentreFinancier", "IPA_ReseauId", "dbo.IPAReseau");
            DropIndex("dbo.IPAAgentAssureur", new[] { "IPABusinessCardEx_BusinessCardId" });
            DropIndex("dbo.IPACentreFinancier", new[] { "IPA_ReseauId" });
            AddColumn("dbo.tblAgent", "IPA_CentreFinancierId", c => c.Int());
            AddColumn("dbo.tblAgent", "Discriminator", c => c.String(nullable: false, maxLength: 128, defaultValue: "IPAAgentEx"));
            AddColumn("dbo.tblBusinessCard", "IPA_DesignationProId", c => c.Int());
            CreateIndex("dbo.tblAgent", "IPA_CentreFinancierId");
            CreateIndex("dbo.tblBusinessCard", "IPA_DesignationProId");
            AddForeignKey("dbo.tblBusinessCard", "IPA_DesignationProId", "dbo.IPADesignationPro", "IPA_DesignationProId");
            AddForeignKey("dbo.tblAgent", "IPA_CentreFinancierId", "dbo.IPACentreFinancier", "IPA_CentreFinancierId");
            DropColumn("dbo.tblBusinessCard", "IPA_Telephone");
            DropColumn("dbo.tblBusinessCard", "IPA_Telecopieur");
            DropColumn("dbo.tblBusinessCard", "IPA_Courriel");
            DropColumn("dbo.IPAAgentAssureur", "IPABusinessCardEx_BusinessCardId");
            DropColumn("dbo.IPACentreFinancier", "IPA_ReseauId");
        }
        
        public override void Down()
        {
            AddColumn("dbo.IPACentreFinancier", "IPA_ReseauId", c => c.Int(nullable: false));
            AddColumn("dbo.IPAAgentAssureur", "IPABusinessCardEx_BusinessCardId", c => c.Int());
            AddColumn("dbo.tblBusinessCard", "IPA_Courriel", c => c.String());
            AddColumn("dbo.tblBusinessCard", "IPA_Telecopieur", c => c.String());
            AddColumn("dbo.tblBusinessCard", "IPA_Telephone", c => c.String(maxLength: 100));
            DropForeignKey("dbo.tblAgent", "IPA_CentreFinancierId", "dbo.IPACentreFinancier");
            DropForeignKey("dbo.IPAAgentAssureur", "AgentId", "dbo.tblAgent");
            DropForeignKey("dbo.tblBusinessCard", "IPA_DesignationProId", "dbo.IPADesignationPro");
            DropIndex("dbo.tblBusinessCard", new[] { "IPA_DesignationProId" });
            DropIndex("dbo.tblAgent", new[] { "IPA_CentreFinancierId" });
            DropColumn("dbo.tblBusinessCard", "IPA_DesignationProId");
            DropColumn("dbo.tblAgent", "Discriminator");
            DropColumn("dbo.tblAgent", "IPA_CentreFinancierId");
            CreateIndex("dbo.IPACentreFinancier", "IPA_ReseauId");
            CreateIndex("dbo.IPAAgentAssureur", "IPABusinessCardEx_BusinessCardId");
            AddForeignKey("dbo.IPACentreFinancier", "IPA_ReseauId", "dbo.IPAReseau", "IPA_ReseauId");
            AddForeignKey("dbo.IPAAgentAssureur", "IPABusinessCardEx_BusinessCardId", "dbo.tblBusinessCard", "BusinessCardId");
            AddForeignKey("dbo.IPAAgentAssureur", "AgentId", "dbo.tblAgent");
        }
    }
}
