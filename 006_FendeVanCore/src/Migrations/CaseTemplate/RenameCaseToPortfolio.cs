/*
 * Renames the case tables in the CaseTemplate schema: tblCase becomes tblPortfolio,
 * tblCaseStatusHistory becomes tblPortfolioStatusHistory, and the CaseId columns, tblPolicy's
 * included, become PortfolioId. Up clears the keys, indexes and foreign keys touching those names,
 * renames, then rebuilds them under the new names, and Down reverses it. Only names change, so
 * rows are kept.
 */
namespace FendeVan.Core.Migrations.CaseTemplate
{
using System.Data.Entity.Migrations;
    
    public partial class RenameCaseToPortfolio : DbMigration
    {
        public override void Up()
        {
            // Foreign keys go first, since a primary key still referenced by a foreign key cannot
            // be dropped, and tblPolicy and tblCaseStatusHistory both point at tblCase.
            DropForeignKey("CaseTemplate.tblCase", "BusinessCardId", "dbo.tblBusinessCard");
            DropForeignKey("CaseTemplate.tblCaseStatusHistory", "CaseId", "CaseTemplate.tblCase");
            DropForeignKey("CaseTemplate.tblPolicy", "CaseId", "CaseTemplate.tblCase");
            DropForeignKey("CaseTemplate.tblCase", "AgentId", "dbo.tblAgent");
            // These indexes are dropped so they can be re-created on the renamed tables and
            // columns.
            DropIndex("CaseTemplate.tblCase", new[] { "AgentId" });
            DropIndex("CaseTemplate.tblCase", new[] { "BusinessCardId" });
            DropIndex("CaseTemplate.tblCaseStatusHistory", new[] { "CaseId" });
            DropIndex("CaseTemplate.tblPolicy", new[] { "CaseId" });
            DropPrimaryKey("CaseTemplate.tblCaseStatusHistory");
            // Default key names are built from the table name, so each key is dropped while its
            // table still has the old name and is re-added after the rename.
            DropPrimaryKey("CaseTemplate.tblCase");
            // Columns are renamed before their table, because RenameColumn addresses the table by
            // its current name, CaseTemplate.tblCase here.
            RenameColumn(table: "CaseTemplate.tblCase", name: "CaseId", newName: "PortfolioId");
            RenameColumn(table: "CaseTemplate.tblCase", name: "CaseServerId", newName: "PortfolioServerId");
            RenameTable(name: "CaseTemplate.tblCase", newName: "tblPortfolio");
            RenameColumn(table: "CaseTemplate.tblCaseStatusHistory", name: "CaseStatusHistoryId", newName: "PortfolioStatusHistoryId");
            RenameColumn(table: "CaseTemplate.tblCaseStatusHistory", name: "CaseId", newName: "PortfolioId");
            RenameTable(name: "CaseTemplate.tblCaseStatusHistory", newName: "tblPortfolioStatusHistory");
            // tblPolicy keeps its name, and only its reference column changes from CaseId to
            // PortfolioId.
            RenameColumn(table: "CaseTemplate.tblPolicy", name: "CaseId", newName: "PortfolioId");
            AddPrimaryKey("CaseTemplate.tblPortfolioStatusHistory", "PortfolioStatusHistoryId");
            AddPrimaryKey("CaseTemplate.tblPortfolio", "PortfolioId");
            // Indexes come back before the foreign keys that are then added on the same columns.
            CreateIndex("CaseTemplate.tblPolicy", "PortfolioId");
            CreateIndex("CaseTemplate.tblPortfolioStatusHistory", "PortfolioId");
            CreateIndex("CaseTemplate.tblPortfolio", "BusinessCardId");
            CreateIndex("CaseTemplate.tblPortfolio", "AgentId");
            AddForeignKey("CaseTemplate.tblPolicy", "PortfolioId", "CaseTemplate.tblPortfolio", "PortfolioId");
            AddForeignKey("CaseTemplate.tblPortfolioStatusHistory", "PortfolioId", "CaseTemplate.tblPortfolio", "PortfolioId");
            AddForeignKey("CaseTemplate.tblPortfolio", "BusinessCardId", "dbo.tblBusinessCard", "BusinessCardId");
            AddForeignKey("CaseTemplate.tblPortfolio", "AgentId", "dbo.tblAgent", "AgentId");
        }
        
        /// <summary>
        /// Reverses Up with old and new names swapped, restoring tblCase, tblCaseStatusHistory and
        /// the CaseId columns.
        /// </summary>
        public override void Down()
        {
            // Unlike Up, Down drops the indexes before the foreign keys.
            DropIndex("CaseTemplate.tblPolicy", new[] { "PortfolioId" });
            DropIndex("CaseTemplate.tblPortfolioStatusHistory", new[] { "PortfolioId" });
            DropIndex("CaseTemplate.tblPortfolio", new[] { "BusinessCardId" });
            DropIndex("CaseTemplate.tblPortfolio", new[] { "AgentId" });
            DropForeignKey("CaseTemplate.tblPortfolio", "AgentId", "dbo.tblAgent");
            DropForeignKey("CaseTemplate.tblPolicy", "PortfolioId", "CaseTemplate.tblPortfolio");
            DropForeignKey("CaseTemplate.tblPortfolioStatusHistory", "PortfolioId", "CaseTemplate.tblPortfolio");
            DropForeignKey("CaseTemplate.tblPortfolio", "BusinessCardId", "dbo.tblBusinessCard");
            // As in Up, keys are dropped after the foreign keys that reference them, while the
            // tables still carry the portfolio names.
            DropPrimaryKey("CaseTemplate.tblPortfolioStatusHistory");
            DropPrimaryKey("CaseTemplate.tblPortfolio");
            RenameColumn(table: "CaseTemplate.tblPortfolio", name: "PortfolioId", newName: "CaseId");
            RenameColumn(table: "CaseTemplate.tblPortfolio", name: "PortfolioServerId", newName: "CaseServerId");
            RenameTable(name: "CaseTemplate.tblPortfolio", newName: "tblCase");
            RenameColumn(table: "CaseTemplate.tblPortfolioStatusHistory", name: "PortfolioStatusHistoryId", newName: "CaseStatusHistoryId");
            RenameColumn(table: "CaseTemplate.tblPortfolioStatusHistory", name: "PortfolioId", newName: "CaseId");
            RenameTable(name: "CaseTemplate.tblPortfolioStatusHistory", newName: "tblCaseStatusHistory");
            RenameColumn(table: "CaseTemplate.tblPolicy", name: "PortfolioId", newName: "CaseId");
            // Keys are restored under the case names before any foreign key refers to them.
            AddPrimaryKey("CaseTemplate.tblCase", "CaseId");
            AddPrimaryKey("CaseTemplate.tblCaseStatusHistory", "CaseStatusHistoryId");
            AddForeignKey("CaseTemplate.tblCase", "BusinessCardId", "dbo.tblBusinessCard", "BusinessCardId");
            AddForeignKey("CaseTemplate.tblCaseStatusHistory", "CaseId", "CaseTemplate.tblCase", "CaseId");
            AddForeignKey("CaseTemplate.tblPolicy", "CaseId", "CaseTemplate.tblCase", "CaseId");
            AddForeignKey("CaseTemplate.tblCase", "AgentId", "dbo.tblAgent", "AgentId");
            // The indexes on the renamed CaseId columns, and the AgentId and BusinessCardId
            // indexes that Up dropped, are created last, after the foreign keys that use them.
            CreateIndex("CaseTemplate.tblCase", "AgentId");
            CreateIndex("CaseTemplate.tblCase", "BusinessCardId");
            CreateIndex("CaseTemplate.tblCaseStatusHistory", "CaseId");
            CreateIndex("CaseTemplate.tblPolicy", "CaseId");
        }
    }
}
