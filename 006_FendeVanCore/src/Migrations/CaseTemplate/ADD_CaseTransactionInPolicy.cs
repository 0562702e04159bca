/*
 * Adds a PolicyId column to tblCaseTransaction, indexes it and makes it a foreign key to
 * tblPolicy; Down undoes these steps in reverse order.
 */
namespace FendeVan.Core.Migrations.CaseTemplate
{
    using System.Data.Entity.Migrations;
    
    public partial class ADD_CaseTransactionInPolicy : DbMigration
    {
        public override void Up()
        {
            AddColumn("CaseTemplate.tblCaseTransaction", "PolicyId", c => c.Int());
            CreateIndex("CaseTemplate.tblCaseTransaction", "PolicyId");
            // The column is nullable, so existing transaction rows with no policy still satisfy
            // the key.
            AddForeignKey("CaseTemplate.tblCaseTransaction", "PolicyId", "CaseTemplate.tblPolicy", "PolicyId");
        }
        
        public override void Down()
        {
            // The key goes first because the column cannot be dropped while a constraint still
            // references it.
            DropForeignKey("CaseTemplate.tblCaseTransaction", "PolicyId", "CaseTemplate.tblPolicy");
            DropIndex("CaseTemplate.tblCaseTransaction", new[] { "PolicyId" });
            DropColumn("CaseTemplate.tblCaseTransaction", "PolicyId");
        }
    }
}
