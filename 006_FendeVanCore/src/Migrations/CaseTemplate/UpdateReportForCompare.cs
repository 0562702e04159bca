/*
 * Entity Framework migration that lets CaseTemplate.tblReport rows reference a portfolio: it adds
 * nullable PortfolioId, with a foreign key to tblPortfolio, and ReportType, and makes PolicyId
 * nullable; Down reverses each step.
 */
namespace FendeVan.Core.Migrations.CaseTemplate
{
    using System.Data.Entity.Migrations;
    
    public partial class UpdateReportForCompare : DbMigration
    {
        public override void Up()
        {
            // The PolicyId index is dropped before AlterColumn and rebuilt after it, because SQL
            // Server will not alter a column that an index depends on.
            DropIndex("CaseTemplate.tblReport", new[] { "PolicyId" });
            AddColumn("CaseTemplate.tblReport", "PortfolioId", c => c.Int());
            AddColumn("CaseTemplate.tblReport", "ReportType", c => c.Int());
            AlterColumn("CaseTemplate.tblReport", "PolicyId", c => c.Int());
            CreateIndex("CaseTemplate.tblReport", "PolicyId");
            CreateIndex("CaseTemplate.tblReport", "PortfolioId");
            AddForeignKey("CaseTemplate.tblReport", "PortfolioId", "CaseTemplate.tblPortfolio", "PortfolioId");
        }
        
        public override void Down()
        {
            DropForeignKey("CaseTemplate.tblReport", "PortfolioId", "CaseTemplate.tblPortfolio");
            DropIndex("CaseTemplate.tblReport", new[] { "PortfolioId" });
            DropIndex("CaseTemplate.tblReport", new[] { "PolicyId" });
            // Restoring NOT NULL fails if any report row holds a null PolicyId.
            AlterColumn("CaseTemplate.tblReport", "PolicyId", c => c.Int(nullable: false));
            DropColumn("CaseTemplate.tblReport", "ReportType");
            DropColumn("CaseTemplate.tblReport", "PortfolioId");
            CreateIndex("CaseTemplate.tblReport", "PolicyId");
        }
    }
}
