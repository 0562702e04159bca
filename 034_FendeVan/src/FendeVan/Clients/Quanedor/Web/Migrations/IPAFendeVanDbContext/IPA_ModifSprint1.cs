using System.CodeDom.Compiler;
using System.Data.Entity.Migrations;
using System.Data.Entity.Migrations.Infrastructure;
using System.Resources;

namespace FendeVan.Clients.Quanedor.Web.Migrations.IPAFendeVanDbContext
{
    [GeneratedCode("EntityFramework.Migrations", "6.1.1-30610")]
    public sealed class IPA_ModifSprint1 : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(IPA_ModifSprint1));

        string IMigrationMetadata.Id
        {
            get { return "201512071549467_IPA_ModifSprint1"; }
        }

        string IMigrationMetadata.Source => null;

        string IMigrationMetadata.Target
        {
            get { return Resources.GetString("Target"); }
        }

        public override void Up()
        {
            AddColumn("dbo.IPAAgentAssureur", "IPABusinessCardEx_BusinessCardId", c => c.Int());
            CreateIndex("dbo.IPAAgentAssureur", "IPABusinessCardEx_BusinessCardId");
            AddForeignKey("dbo.IPAAgentAssureur", "IPABusinessCardEx_BusinessCardId", "dbo.tblBusinessCard", "BusinessCardId");
        }
        
        public override void Down()
        {
            DropForeignKey("dbo.IPAAgentAssureur", "IPABusinessCardEx_BusinessCardId", "dbo.tblBusinessCard");
            DropIndex("dbo.IPAAgentAssureur", new[] { "IPABusinessCardEx_BusinessCardId" });
            DropColumn("dbo.IPAAgentAssureur", "IPABusinessCardEx_BusinessCardId");
        }
    }
}
