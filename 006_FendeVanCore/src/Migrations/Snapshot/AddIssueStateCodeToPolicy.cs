/*
 * Adds an IssueStateCode column to Snapshot.tblPolicy and drops it on rollback.
 */
namespace FendeVan.Core.Migrations.Snapshot
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class AddIssueStateCodeToPolicy : DbMigration
    {
        public override void Up()
        {
            // A nullable string of at most 50 characters, so rows already in the table get NULL.
            AddColumn("Snapshot.tblPolicy", "IssueStateCode", c => c.String(maxLength: 50));
        }
        
        public override void Down()
        {
            DropColumn("Snapshot.tblPolicy", "IssueStateCode");
        }
    }
}
