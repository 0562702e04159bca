/*
 * Adds a premium discount to Common.tblPolicy: an optional amount with two decimal places, such as
 * 12.50, and a required approval flag. Down drops both columns in reverse order.
 */
namespace FendeVan.Core.Migrations.Common
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class Add_Premium_Discount : DbMigration
    {
        public override void Up()
        {
            AddColumn("Common.tblPolicy", "PremiumDiscount", c => c.Decimal(precision: 18, scale: 2));
            AddColumn("Common.tblPolicy", "IsPremiumDiscountApproved", c => c.Boolean(nullable: false));
        }
        
        public override void Down()
        {
            DropColumn("Common.tblPolicy", "IsPremiumDiscountApproved");
            DropColumn("Common.tblPolicy", "PremiumDiscount");
        }
    }
}
