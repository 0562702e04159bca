/*
 * Sets the two coverage percentage columns to decimal(8,5) and decimal(5,3). Down returns them to
 * decimal(18,2).
 */
namespace FendeVan.Clients.Quanedor.Web.Migrations.IPAFendeVanDbContext
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class Common_Sprint8_1 : DbMigration
    {
        public override void Up()
        {            
            AlterColumn("Common.tblCoverage", "PourcentageAjustementPrime", c => c.Decimal(precision: 8, scale: 5));
            AlterColumn("Common.tblCoverage", "PoucentageAjustementCommission", c => c.Decimal(precision: 5, scale: 3));
        }
        
        public override void Down()
        {            
            // Cutting the scale to 2 rounds stored values, so 1.23456 becomes 1.23.
            AlterColumn("Common.tblCoverage", "PoucentageAjustementCommission", c => c.Decimal(precision: 18, scale: 2));
            AlterColumn("Common.tblCoverage", "PourcentageAjustementPrime", c => c.Decimal(precision: 18, scale: 2));
        }
    }
}
