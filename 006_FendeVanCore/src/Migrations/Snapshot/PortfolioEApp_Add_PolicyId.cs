namespace FendeVan.Core.Migrations.Snapshot
{
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    [GeneratedCode("EntityFramework.Migrations", "6.1.1-30610")]
    public sealed class PortfolioEApp_Add_PolicyId : DbMigration, IMigrationMetadata
    {
        public override void Up()
        {
            AddColumn("Snapshot.tblPortfolioEApp", "PolicyId", c => c.Int());
            CreateIndex("Snapshot.tblPortfolioEApp", "PolicyId");
            AddForeignKey("Snapshot.tblPortfolioEApp", "PolicyId", "Snapshot.tblPolicy", "PolicyId");
        }
        
        public override void Down()
        {
            DropForeignKey("Snapshot.tblPortfolioEApp", "PolicyId", "Snapshot.tblPolicy");
            DropIndex("Snapshot.tblPortfolioEApp", new[] { "PolicyId" });
            DropColumn("Snapshot.tblPortfolioEApp", "PolicyId");
        }
        
        string IMigrationMetadata.Id
        {
            get { return "201506232119340_PortfolioEApp_Add_PolicyId"; }
        }
        
        string IMigrationMetadata.Source
        {
            get { return null; }
        }
        
        string IMigrationMetadata.Target
        {
            get { return Resources.GetString("Target"); }
        }

        private readonly ResourceManager Resources = new ResourceManager(typeof(PortfolioEApp_Add_PolicyId));
    }
}
