/*
 * Adds two integer columns to Common.tblCoverage; with no nullable argument both allow null, so
 * existing coverage rows get null. Down drops them in the reverse order of Up.
 */
namespace FendeVan.Core.Migrations.Common
{
    using System.Data.Entity.Migrations;
    
    public partial class AddPremiumOptionsPropertiesToCoverage : DbMigration
    {
        public override void Up()
        {
            AddColumn("Common.tblCoverage", "PremiumOptionDuration", c => c.Int());
            AddColumn("Common.tblCoverage", "PremiumOptionToAge", c => c.Int());
        }
        
        public override void Down()
        {
            DropColumn("Common.tblCoverage", "PremiumOptionToAge");
            DropColumn("Common.tblCoverage", "PremiumOptionDuration");
        }
    }
}
