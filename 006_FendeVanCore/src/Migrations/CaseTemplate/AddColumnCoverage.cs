/*
 * Adds two nullable columns to the CaseTemplate coverage table, an integer PremiumIncrease and a
 * text MaturityBenefitOption, and Down drops them again in reverse order.
 */
namespace FendeVan.Core.Migrations.CaseTemplate
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class AddColumnCoverage : DbMigration
    {
        public override void Up()
        {
            AddColumn("CaseTemplate.tblCoverage", "PremiumIncrease", c => c.Int());
            AddColumn("CaseTemplate.tblCoverage", "MaturityBenefitOption", c => c.String());
        }
        
        public override void Down()
        {
            DropColumn("CaseTemplate.tblCoverage", "MaturityBenefitOption");
            DropColumn("CaseTemplate.tblCoverage", "PremiumIncrease");
        }
    }
}
