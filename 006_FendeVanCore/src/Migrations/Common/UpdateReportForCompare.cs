/*
 * Makes Common.tblReport.PolicyId nullable and adds a nullable PortfolioId with its own index and
 * a foreign key to Common.tblPortfolio, plus nullable integer type columns on that table and on
 * dbo.tblReportOption, whose PolicyProductGroupCode also becomes nullable; Down reverses each step
 * in the opposite order.
 */
using System.CodeDom.Compiler;
using System.Data.Entity.Migrations;
namespace FendeVan.Core.Migrations.Common {
    public partial class UpdateReportForCompare : DbMigration {
        public override void Up() {
            // The PolicyId index is dropped before PolicyId is altered and recreated afterwards,
            // because SQL Server will not alter a column that an index depends on.
            DropIndex("Common.tblReport", new[] {"PolicyId"});
            AddColumn("Common.tblReport", "PortfolioId", c => c.Int());
            AddColumn("Common.tblReport", "ReportType", c => c.Int());
            AddColumn("dbo.tblReportOption", "ReportOptionReportType", c => c.Int());
            AddColumn("dbo.tblReportOption", "PolicyProductType", c => c.Int());
            AlterColumn("Common.tblReport", "PolicyId", c => c.Int());
            AlterColumn("dbo.tblReportOption", "PolicyProductGroupCode", c => c.Int());
            CreateIndex("Common.tblReport", "PolicyId");
            CreateIndex("Common.tblReport", "PortfolioId");
            AddForeignKey("Common.tblReport", "PortfolioId", "Common.tblPortfolio", "PortfolioId");
        }
        public override void Down() {
            DropForeignKey("Common.tblReport", "PortfolioId", "Common.tblPortfolio");
            DropIndex("Common.tblReport", new[] {"PortfolioId"});
            DropIndex("Common.tblReport", new[] {"PolicyId"});
            // Making these columns non-nullable again needs every row to hold a value in them at
            // that point.
            AlterColumn("dbo.tblReportOption", "PolicyProductGroupCode", c => c.Int(nullable: false));
            AlterColumn("Common.tblReport", "PolicyId", c => c.Int(nullable: false));
            DropColumn("dbo.tblReportOption", "PolicyProductType");
            DropColumn("dbo.tblReportOption", "ReportOptionReportType");
            DropColumn("Common.tblReport", "ReportType");
            DropColumn("Common.tblReport", "PortfolioId");
            CreateIndex("Common.tblReport", "PolicyId");
        }
    }
}
