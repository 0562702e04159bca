/*
 * Creates the Common.tblPortfolioEApp table, whose identity key PortfolioEAppId numbers rows
 * itself and whose PortfolioId is indexed and must name a row of Common.tblPortfolio; Down removes
 * it again.
 */
namespace FendeVan.Core.Migrations.Common
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class AddPortfolioEApp : DbMigration
    {
        public override void Up()
        {
            CreateTable(
                "Common.tblPortfolioEApp",
                c => new
                    {
                        PortfolioEAppId = c.Int(nullable: false, identity: true),
                        PortfolioId = c.Int(nullable: false),
                        ParameterId = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.PortfolioEAppId)
                .ForeignKey("Common.tblPortfolio", t => t.PortfolioId)
                .Index(t => t.PortfolioId);
        }
        
        public override void Down()
        {
            // Reverses Up: the foreign key and index are dropped before the table that holds them.
            DropForeignKey("Common.tblPortfolioEApp", "PortfolioId", "Common.tblPortfolio");
            DropIndex("Common.tblPortfolioEApp", new[] { "PortfolioId" });
            DropTable("Common.tblPortfolioEApp");
        }
    }
}
