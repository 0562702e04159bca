/*
 * Renames the Snapshot case tables to portfolio tables: tblCase becomes tblPortfolio,
 * tblCaseStatusHistory becomes tblPortfolioStatusHistory, and every CaseId column, tblPolicy's
 * included, becomes PortfolioId. Up drops each foreign key, index and primary key on those tables,
 * renames columns and tables, then rebuilds the keys and indexes under the new names. Down runs
 * the same steps backwards. Rows stay in place, since only names and constraints change.
 */
namespace FendeVan.Core.Migrations.Snapshot
{
    using System.Data.Entity.Migrations;
    
    public partial class RenameCaseToPortfolio : DbMigration
    {
        public override void Up()
        {
            // Foreign keys are dropped by the names EF derives from the tables and column, such as
            // FK_Snapshot.tblCase_dbo.tblAgent_AgentId, so they must go while the old names still
            // exist. AgentId and BusinessCardId are not renamed, but their key names carry
            // tblCase.
            DropForeignKey("Snapshot.tblCase", "BusinessCardId", "dbo.tblBusinessCard");
            DropForeignKey("Snapshot.tblCaseStatusHistory", "CaseId", "Snapshot.tblCase");
            DropForeignKey("Snapshot.tblPolicy", "CaseId", "Snapshot.tblCase");
            DropForeignKey("Snapshot.tblCase", "AgentId", "dbo.tblAgent");
            DropIndex("Snapshot.tblCase", new[] { "AgentId" });
            DropIndex("Snapshot.tblCase", new[] { "BusinessCardId" });
            DropIndex("Snapshot.tblCaseStatusHistory", new[] { "CaseId" });
            DropIndex("Snapshot.tblPolicy", new[] { "CaseId" });
            DropPrimaryKey("Snapshot.tblCaseStatusHistory");
            // tblCase's primary key can be dropped only after the foreign keys from
            // tblCaseStatusHistory and tblPolicy that reference it are gone.
            DropPrimaryKey("Snapshot.tblCase");
            // Columns are renamed while the table still has its old name. The new table name omits
            // the schema, so the tables stay in Snapshot.
            RenameColumn(table: "Snapshot.tblCase", name: "CaseId", newName: "PortfolioId");
            RenameColumn(table: "Snapshot.tblCase", name: "CaseServerId", newName: "PortfolioServerId");
            RenameTable(name: "Snapshot.tblCase", newName: "tblPortfolio");
            RenameColumn(table: "Snapshot.tblCaseStatusHistory", name: "CaseStatusHistoryId", newName: "PortfolioStatusHistoryId");
            RenameColumn(table: "Snapshot.tblCaseStatusHistory", name: "CaseId", newName: "PortfolioId");
            RenameTable(name: "Snapshot.tblCaseStatusHistory", newName: "tblPortfolioStatusHistory");
            RenameColumn(table: "Snapshot.tblPolicy", name: "CaseId", newName: "PortfolioId");
            // Primary keys come back before the foreign keys below, which need PortfolioId on
            // tblPortfolio to be a key they can reference.
            AddPrimaryKey("Snapshot.tblPortfolioStatusHistory", "PortfolioStatusHistoryId");
            AddPrimaryKey("Snapshot.tblPortfolio", "PortfolioId");
            // Indexes are rebuilt on the renamed columns, one for each foreign key column whose
            // index Up dropped.
            CreateIndex("Snapshot.tblPolicy", "PortfolioId");
            CreateIndex("Snapshot.tblPortfolioStatusHistory", "PortfolioId");
            CreateIndex("Snapshot.tblPortfolio", "BusinessCardId");
            CreateIndex("Snapshot.tblPortfolio", "AgentId");
            AddForeignKey("Snapshot.tblPortfolio", "AgentId", "dbo.tblAgent", "AgentId");
            AddForeignKey("Snapshot.tblPolicy", "PortfolioId", "Snapshot.tblPortfolio", "PortfolioId");
            AddForeignKey("Snapshot.tblPortfolioStatusHistory", "PortfolioId", "Snapshot.tblPortfolio", "PortfolioId");
            AddForeignKey("Snapshot.tblPortfolio", "BusinessCardId", "dbo.tblBusinessCard", "BusinessCardId");
        }
        
        public override void Down()
        {
            // Down drops the indexes and keys under their new names first, for the same reason Up
            // dropped them under the old names.
            DropIndex("Snapshot.tblPolicy", new[] { "PortfolioId" });
            DropIndex("Snapshot.tblPortfolioStatusHistory", new[] { "PortfolioId" });
            DropIndex("Snapshot.tblPortfolio", new[] { "BusinessCardId" });
            DropIndex("Snapshot.tblPortfolio", new[] { "AgentId" });
            DropForeignKey("Snapshot.tblPortfolio", "AgentId", "dbo.tblAgent");
            DropForeignKey("Snapshot.tblPolicy", "PortfolioId", "Snapshot.tblPortfolio");
            DropForeignKey("Snapshot.tblPortfolioStatusHistory", "PortfolioId", "Snapshot.tblPortfolio");
            DropForeignKey("Snapshot.tblPortfolio", "BusinessCardId", "dbo.tblBusinessCard");
            DropPrimaryKey("Snapshot.tblPortfolioStatusHistory");
            DropPrimaryKey("Snapshot.tblPortfolio");
            RenameColumn(table: "Snapshot.tblPortfolio", name: "PortfolioId", newName: "CaseId");
            RenameColumn(table: "Snapshot.tblPortfolio", name: "PortfolioServerId", newName: "CaseServerId");
            RenameTable(name: "Snapshot.tblPortfolio", newName: "tblCase");
            RenameColumn(table: "Snapshot.tblPortfolioStatusHistory", name: "PortfolioStatusHistoryId", newName: "CaseStatusHistoryId");
            RenameColumn(table: "Snapshot.tblPortfolioStatusHistory", name: "PortfolioId", newName: "CaseId");
            RenameTable(name: "Snapshot.tblPortfolioStatusHistory", newName: "tblCaseStatusHistory");
            RenameColumn(table: "Snapshot.tblPolicy", name: "PortfolioId", newName: "CaseId");
            // tblCase's key is added before the foreign keys from tblCaseStatusHistory and
            // tblPolicy that point at CaseId.
            AddPrimaryKey("Snapshot.tblCase", "CaseId");
            AddPrimaryKey("Snapshot.tblCaseStatusHistory", "CaseStatusHistoryId");
            AddForeignKey("Snapshot.tblCase", "BusinessCardId", "dbo.tblBusinessCard", "BusinessCardId");
            AddForeignKey("Snapshot.tblCaseStatusHistory", "CaseId", "Snapshot.tblCase", "CaseId");
            AddForeignKey("Snapshot.tblPolicy", "CaseId", "Snapshot.tblCase", "CaseId");
            AddForeignKey("Snapshot.tblCase", "AgentId", "dbo.tblAgent", "AgentId");
            // The CaseId indexes and the AgentId and BusinessCardId indexes that Up dropped
            // are all recreated.
            CreateIndex("Snapshot.tblCase", "AgentId");
            CreateIndex("Snapshot.tblCase", "BusinessCardId");
            CreateIndex("Snapshot.tblCaseStatusHistory", "CaseId");
            CreateIndex("Snapshot.tblPolicy", "CaseId");
        }
    }
}
