/*
 * Adds to Common.tblPolicy a nullable integer DeathBenefitOption and a nullable MarginalTaxRate;
 * Down drops them in reverse order.
 */
namespace FendeVan.Core.Migrations.Common
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class Add_DeathBenefitOption_And_MarginalTaxRate : DbMigration
    {
        public override void Up()
        {
            AddColumn("Common.tblPolicy", "DeathBenefitOption", c => c.Int(nullable: true));
            // Precision 18, scale 2 keeps two digits after the point and at most 16 before.
            AddColumn("Common.tblPolicy", "MarginalTaxRate", c => c.Decimal(precision: 18, scale: 2));
        }
        
        public override void Down()
        {
            DropColumn("Common.tblPolicy", "MarginalTaxRate");
            DropColumn("Common.tblPolicy", "DeathBenefitOption");
        }
    }
}
