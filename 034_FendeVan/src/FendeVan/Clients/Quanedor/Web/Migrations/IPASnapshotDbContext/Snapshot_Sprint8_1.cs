/*
 * Narrows the two percentage columns on Snapshot.tblCoverage that Snapshot_Sprint8 created as
 * decimal(18,2), and restores that type on Down.
 */
namespace FendeVan.Clients.Quanedor.Web.Migrations.IPASnapshotDbContext
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class Snapshot_Sprint8_1 : DbMigration
    {
        public override void Up()
        {
            // decimal(8,5) keeps 3 digits before the point and 5 after, topping out at 999.99999,
            // while decimal(5,3) below allows at most 99.999; a stored value above either limit
            // makes the alteration fail.
            AlterColumn("Snapshot.tblCoverage", "PourcentageAjustementPrime", c => c.Decimal(precision: 8, scale: 5));
            AlterColumn("Snapshot.tblCoverage", "PoucentageAjustementCommission", c => c.Decimal(precision: 5, scale: 3));
        }
        
        public override void Down()
        {
            // Widening back to two decimal places loses precision, so a stored 1.23456 comes back
            // as 1.23 after rolling back.
            AlterColumn("Snapshot.tblCoverage", "PoucentageAjustementCommission", c => c.Decimal(precision: 18, scale: 2));
            AlterColumn("Snapshot.tblCoverage", "PourcentageAjustementPrime", c => c.Decimal(precision: 18, scale: 2));
        }
    }
}
