/*
 * Adds a discount amount and an approval flag to Snapshot.tblPolicy; Down drops both, last added
 * first.
 */
namespace FendeVan.Core.Migrations.Snapshot
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class Add_Premium_Discount : DbMigration
    {
        public override void Up()
        {
            // Decimal(18,2) keeps two fractional digits, e.g. 1234.56, and the column is nullable.
            AddColumn("Snapshot.tblPolicy", "PremiumDiscount", c => c.Decimal(precision: 18, scale: 2));
            AddColumn("Snapshot.tblPolicy", "IsPremiumDiscountApproved", c => c.Boolean(nullable: false));
        }
        
        public override void Down()
        {
            DropColumn("Snapshot.tblPolicy", "IsPremiumDiscountApproved");
            DropColumn("Snapshot.tblPolicy", "PremiumDiscount");
        }
    }
}
