/*
 * Lets a report reference a portfolio as well as a policy: PolicyId becomes nullable, PortfolioId
 * and ReportType are added, and PortfolioId gets an index and a foreign key to
 * Snapshot.tblPortfolio.
 */
namespace FendeVan.Core.Migrations.Snapshot
{
    using System.Data.Entity.Migrations;
    
    public partial class UpdateReportForCompare : DbMigration
    {
        public override void Up()
        {
            // The PolicyId index is dropped before the column is altered and rebuilt afterwards.
            DropIndex("Snapshot.tblReport", new[] { "PolicyId" });
            AddColumn("Snapshot.tblReport", "PortfolioId", c => c.Int());
            AddColumn("Snapshot.tblReport", "ReportType", c => c.Int());
            AlterColumn("Snapshot.tblReport", "PolicyId", c => c.Int());
            CreateIndex("Snapshot.tblReport", "PolicyId");
            CreateIndex("Snapshot.tblReport", "PortfolioId");
            AddForeignKey("Snapshot.tblReport", "PortfolioId", "Snapshot.tblPortfolio", "PortfolioId");
        }
        
        public override void Down()
        {
            DropForeignKey("Snapshot.tblReport", "PortfolioId", "Snapshot.tblPortfolio");
            DropIndex("Snapshot.tblReport", new[] { "PortfolioId" });
            DropIndex("Snapshot.tblReport", new[] { "PolicyId" });
            // Any row with a null PolicyId must be filled or removed before rollback, or this
            // change fails.
            AlterColumn("Snapshot.tblReport", "PolicyId", c => c.Int(nullable: false));
            DropColumn("Snapshot.tblReport", "ReportType");
            DropColumn("Snapshot.tblReport", "PortfolioId");
            CreateIndex("Snapshot.tblReport", "PolicyId");
        }
    }
}
