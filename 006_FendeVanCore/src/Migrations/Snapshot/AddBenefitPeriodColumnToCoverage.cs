/*
 * Adds a nullable integer BenefitPeriod column to Snapshot.tblCoverage and drops it again on
 * rollback.
 */
namespace FendeVan.Core.Migrations.Snapshot
{
    using System.Data.Entity.Migrations;
    
    public partial class AddBenefitPeriodColumnToCoverage : DbMigration
    {
        public override void Up()
        {
            // The column is nullable, so existing rows get null and need no default.
            AddColumn("Snapshot.tblCoverage", "BenefitPeriod", c => c.Int());
        }
        
        public override void Down()
        {
            DropColumn("Snapshot.tblCoverage", "BenefitPeriod");
        }
    }
}
