/*
 * Adds a ParentCoverageProductProductCode column to Snapshot.tblCoverage and drops it on rollback.
 */
namespace FendeVan.Core.Migrations.Snapshot
{
    using System.Data.Entity.Migrations;
    
    public partial class AddParentCoverageProductProperty : DbMigration
    {
        public override void Up()
        {
            // c.Int() leaves the column nullable, so rows already in the table get NULL.
            AddColumn("Snapshot.tblCoverage", "ParentCoverageProductProductCode", c => c.Int());
        }
        
        public override void Down()
        {
            DropColumn("Snapshot.tblCoverage", "ParentCoverageProductProductCode");
        }
    }
}
