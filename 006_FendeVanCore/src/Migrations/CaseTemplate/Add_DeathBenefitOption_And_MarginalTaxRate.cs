/*
 * Adds DeathBenefitOption and MarginalTaxRate columns to tblPolicy; Down drops them in reverse
 * order.
 */
namespace FendeVan.Core.Migrations.CaseTemplate
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class Add_DeathBenefitOption_And_MarginalTaxRate : DbMigration
    {
        public override void Up()
        {
            AddColumn("CaseTemplate.tblPolicy", "DeathBenefitOption", c => c.Int(nullable: true));
            // Precision 18 with scale 2 allows up to 16 digits before the decimal point and two
            // after it.
            AddColumn("CaseTemplate.tblPolicy", "MarginalTaxRate", c => c.Decimal(precision: 18, scale: 2));
        }
        
        public override void Down()
        {
            DropColumn("CaseTemplate.tblPolicy", "MarginalTaxRate");
            DropColumn("CaseTemplate.tblPolicy", "DeathBenefitOption");
        }
    }
}
