/*
 * Entity Framework migration adding a nullable integer BenefitPeriod column to
 * CaseTemplate.tblCoverage.
 */
namespace FendeVan.Core.Migrations.CaseTemplate
{
    using System.Data.Entity.Migrations;
    
    public partial class AddBenefitPeriodColumnToCoverage : DbMigration
    {
        public override void Up()
        {
            // Existing coverage rows get null here.
            AddColumn("CaseTemplate.tblCoverage", "BenefitPeriod", c => c.Int());
        }
        
        public override void Down()
        {
            DropColumn("CaseTemplate.tblCoverage", "BenefitPeriod");
        }
    }
}
