/*
 * Links case transactions to policies through a nullable PolicyId column. The column is indexed
 * and tied to tblPolicy by a foreign key, and Down removes these in reverse order.
 */
namespace FendeVan.Core.Migrations.Common
{
    using System.Data.Entity.Migrations;
    
    public sealed partial class ADD_CaseTransactionInPolicy : DbMigration
    {
        public override void Up()
        {
            AddColumn("Common.tblCaseTransaction", "PolicyId", c => c.Int());
            CreateIndex("Common.tblCaseTransaction", "PolicyId");
            AddForeignKey("Common.tblCaseTransaction", "PolicyId", "Common.tblPolicy", "PolicyId");
        }
        
        public override void Down()
        {
            // The foreign key goes first, then the index, because the column can't be dropped
            // while either depends on it.
            DropForeignKey("Common.tblCaseTransaction", "PolicyId", "Common.tblPolicy");
            DropIndex("Common.tblCaseTransaction", new[] { "PolicyId" });
            DropColumn("Common.tblCaseTransaction", "PolicyId");
        }
    }
}
