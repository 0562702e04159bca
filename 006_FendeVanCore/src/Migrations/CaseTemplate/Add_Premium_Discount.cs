/*
 * Adds a nullable premium discount amount and a required approval flag to CaseTemplate.tblPolicy;
 * Down removes both.
 */
namespace FendeVan.Core.Migrations.CaseTemplate
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class Add_Premium_Discount : DbMigration
    {
        public override void Up()
        {
            // With no nullable argument the column allows null, so existing policies get null;
            // scale 2 stores amounts such as 1234.56.
            AddColumn("CaseTemplate.tblPolicy", "PremiumDiscount", c => c.Decimal(precision: 18, scale: 2));
            // The default of false lets this non-null column be added to a table that already
            // holds rows.
            AddColumn("CaseTemplate.tblPolicy", "IsPremiumDiscountApproved", c => c.Boolean(nullable: false, defaultValue: false));
        }
        
        public override void Down()
        {
            // Columns are dropped in the reverse of the order Up added them.
            DropColumn("CaseTemplate.tblPolicy", "IsPremiumDiscountApproved");
            DropColumn("CaseTemplate.tblPolicy", "PremiumDiscount");
        }
    }
}
