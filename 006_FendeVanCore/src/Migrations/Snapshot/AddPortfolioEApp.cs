namespace FendeVan.Core.Migrations.Snapshot
{
    using System;
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    [GeneratedCode("EntityFramework.Migrations", "6.1.1-30610")]
    public sealed class AddPortfolioEApp : DbMigration, IMigrationMetadata
    {
        public override void Up()
        {
            CreateTable(
                "Snapshot.tblPortfolioEApp",
                c => new
                    {
                        PortfolioEAppId = c.Int(nullable: false),
                        PortfolioId = c.Int(nullable: false),
                        EAppId = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.PortfolioEAppId)
                .ForeignKey("Snapshot.tblPortfolio", t => t.PortfolioId)
                .Index(t => t.PortfolioId);
            
        }
        
        public override void Down()
        {
            DropForeignKey("Snapshot.tblPortfolioEApp", "PortfolioId", "Snapshot.tblPortfolio");
            DropIndex("Snapshot.tblPortfolioEApp", new[] { "PortfolioId" });
            DropTable("Snapshot.tblPortfolioEApp");
        }
        
        string IMigrationMetadata.Id
        {
            get { return "201505261835444_AddPortfolioEApp"; }
        }
        
        string IMigrationMetadata.Source
        {
            get { return null; }
        }
        
        string IMigrationMetadata.Target
        {
            get { return Resources.GetString("Target"); }
        }

        private readonly ResourceManager Resources = new ResourceManager(typeof(AddPortfolioEApp));
    }
}
