/*
 * Renames Common.tblCase to Common.tblPortfolio and Common.tblCaseStatusHistory to
 * Common.tblPortfolioStatusHistory, and renames the CaseId columns to PortfolioId. Entity
 * Framework builds default constraint names from table and column names, so Up first drops the
 * foreign keys, indexes and primary keys on the affected tables under their old names. It then
 * renames, then recreates those objects so their names follow the new ones. Down runs the same
 * steps in reverse, and the renames keep row data.
 */
namespace FendeVan.Core.Migrations.Common
{
    using System.Data.Entity.Migrations;
    
    public partial class RenameCaseToPortfolio : DbMigration
    {
        public override void Up()
        {
            // Foreign keys go first because a primary key cannot be dropped while a foreign key
            // references it. Old names such as FK_Common.tblCase_dbo.tblAgent_AgentId also only
            // match before the table is renamed.
            DropForeignKey("Common.tblCase", "BusinessCardId", "dbo.tblBusinessCard");
            DropForeignKey("dbo.tblCaseAuthority", "CaseId", "Common.tblCase");
            DropForeignKey("Common.tblCaseStatusHistory", "CaseId", "Common.tblCase");
            DropForeignKey("Common.tblPolicy", "CaseId", "Common.tblCase");
            DropForeignKey("Common.tblCase", "AgentId", "dbo.tblAgent");
            // Default index names are built from the columns alone, so these calls drop IX_CaseId,
            // IX_AgentId and IX_BusinessCardId.
            DropIndex("dbo.tblCaseAuthority", new[] { "CaseId" });
            DropIndex("Common.tblCase", new[] { "AgentId" });
            DropIndex("Common.tblCase", new[] { "BusinessCardId" });
            DropIndex("Common.tblCaseStatusHistory", new[] { "CaseId" });
            DropIndex("Common.tblPolicy", new[] { "CaseId" });
            // Primary key names come from the table, for example PK_Common.tblCase, which is
            // re-added after the renames as PK_Common.tblPortfolio.
            DropPrimaryKey("dbo.tblCaseAuthority");
            DropPrimaryKey("Common.tblCaseStatusHistory");
            DropPrimaryKey("Common.tblCase");
            // Columns are renamed while the table still has its old name, because RenameColumn
            // addresses the table by its current name.
            RenameColumn(table: "Common.tblCase", name: "CaseId", newName: "PortfolioId");
            RenameColumn(table: "Common.tblCase", name: "CaseServerId", newName: "PortfolioServerId");
            // The new name carries no schema, so the table stays in Common and later steps address
            // it as Common.tblPortfolio.
            RenameTable(name: "Common.tblCase", newName: "tblPortfolio");
            RenameColumn(table: "Common.tblCaseStatusHistory", name: "CaseStatusHistoryId", newName: "PortfolioStatusHistoryId");
            RenameColumn(table: "Common.tblCaseStatusHistory", name: "CaseId", newName: "PortfolioId");
            RenameTable(name: "Common.tblCaseStatusHistory", newName: "tblPortfolioStatusHistory");
            RenameColumn(table: "Common.tblPolicy", name: "CaseId", newName: "PortfolioId");
            RenameColumn(table: "dbo.tblCaseAuthority", name: "CaseId", newName: "PortfolioId");
            // This migration drops or adds no key or index on tblUsageMetric; only the column name
            // changes.
            RenameColumn(table: "dbo.tblUsageMetric", name: "CaseId", newName: "PortfolioId");
            // Primary keys are restored before the foreign keys, which need PortfolioId to be the
            // key of tblPortfolio before they can reference it.
            AddPrimaryKey("Common.tblPortfolioStatusHistory", "PortfolioStatusHistoryId");
            AddPrimaryKey("Common.tblPortfolio", "PortfolioId");
            // tblCaseAuthority keeps its table name, and its key is PortfolioId alone, so it holds
            // at most one row per portfolio.
            AddPrimaryKey("dbo.tblCaseAuthority", "PortfolioId");
            CreateIndex("Common.tblPolicy", "PortfolioId");
            CreateIndex("Common.tblPortfolioStatusHistory", "PortfolioId");
            CreateIndex("Common.tblPortfolio", "BusinessCardId");
            CreateIndex("Common.tblPortfolio", "AgentId");
            CreateIndex("dbo.tblCaseAuthority", "PortfolioId");
            AddForeignKey("Common.tblPortfolio", "AgentId", "dbo.tblAgent", "AgentId");
            AddForeignKey("Common.tblPolicy", "PortfolioId", "Common.tblPortfolio", "PortfolioId");
            AddForeignKey("Common.tblPortfolioStatusHistory", "PortfolioId", "Common.tblPortfolio", "PortfolioId");
            AddForeignKey("dbo.tblCaseAuthority", "PortfolioId", "Common.tblPortfolio", "PortfolioId");
            AddForeignKey("Common.tblPortfolio", "BusinessCardId", "dbo.tblBusinessCard", "BusinessCardId");
        }
        
        public override void Down()
        {
            // These calls find the indexes and keys by their Portfolio-based names, which exist
            // only before the renames below, so every drop comes first.
            DropIndex("Common.tblPolicy", new[] { "PortfolioId" });
            DropIndex("Common.tblPortfolioStatusHistory", new[] { "PortfolioId" });
            DropIndex("Common.tblPortfolio", new[] { "BusinessCardId" });
            DropIndex("Common.tblPortfolio", new[] { "AgentId" });
            DropIndex("dbo.tblCaseAuthority", new[] { "PortfolioId" });
            DropForeignKey("Common.tblPortfolio", "AgentId", "dbo.tblAgent");
            DropForeignKey("Common.tblPolicy", "PortfolioId", "Common.tblPortfolio");
            DropForeignKey("Common.tblPortfolioStatusHistory", "PortfolioId", "Common.tblPortfolio");
            DropForeignKey("dbo.tblCaseAuthority", "PortfolioId", "Common.tblPortfolio");
            DropForeignKey("Common.tblPortfolio", "BusinessCardId", "dbo.tblBusinessCard");
            DropPrimaryKey("Common.tblPortfolioStatusHistory");
            DropPrimaryKey("Common.tblPortfolio");
            DropPrimaryKey("dbo.tblCaseAuthority");
            RenameColumn(table: "Common.tblPortfolio", name: "PortfolioId", newName: "CaseId");
            RenameColumn(table: "Common.tblPortfolio", name: "PortfolioServerId", newName: "CaseServerId");
            RenameTable(name: "Common.tblPortfolio", newName: "tblCase");
            RenameColumn(table: "Common.tblPortfolioStatusHistory", name: "PortfolioStatusHistoryId", newName: "CaseStatusHistoryId");
            RenameColumn(table: "Common.tblPortfolioStatusHistory", name: "PortfolioId", newName: "CaseId");
            RenameTable(name: "Common.tblPortfolioStatusHistory", newName: "tblCaseStatusHistory");
            RenameColumn(table: "Common.tblPolicy", name: "PortfolioId", newName: "CaseId");
            RenameColumn(table: "dbo.tblCaseAuthority", name: "PortfolioId", newName: "CaseId");
            RenameColumn(table: "dbo.tblUsageMetric", name: "PortfolioId", newName: "CaseId");
            // Primary keys are restored before the foreign keys that reference tblCase's CaseId.
            AddPrimaryKey("dbo.tblCaseAuthority", "CaseId");
            AddPrimaryKey("Common.tblCase", "CaseId");
            AddPrimaryKey("Common.tblCaseStatusHistory", "CaseStatusHistoryId");
            // Down recreates the foreign keys before their indexes.
            AddForeignKey("Common.tblCase", "BusinessCardId", "dbo.tblBusinessCard", "BusinessCardId");
            AddForeignKey("dbo.tblCaseAuthority", "CaseId", "Common.tblCase", "CaseId");
            AddForeignKey("Common.tblCaseStatusHistory", "CaseId", "Common.tblCase", "CaseId");
            AddForeignKey("Common.tblPolicy", "CaseId", "Common.tblCase", "CaseId");
            AddForeignKey("Common.tblCase", "AgentId", "dbo.tblAgent", "AgentId");
            // Passing false and null requests a non-unique index with the default name, which
            // gives IX_CaseId, IX_AgentId and IX_BusinessCardId as before Up.
            CreateIndex("dbo.tblCaseAuthority", new[] { "CaseId" }, false, null);
            CreateIndex("Common.tblCaseStatusHistory", new[] { "CaseId" }, false, null);
            CreateIndex("Common.tblPolicy", new[] { "CaseId" }, false, null);
            CreateIndex("Common.tblCase", new[] { "AgentId" }, false, null);
            CreateIndex("Common.tblCase", new[] { "BusinessCardId" }, false, null);
        }
    }
}
