/*
 * Adds six nullable columns to Snapshot.tblCoverage and drops them in reverse order on Down; by
 * its Id timestamp it runs after Snapshot_Sprint8Initial and before Snapshot_Sprint8_1.
 */
namespace FendeVan.Clients.Quanedor.Web.Migrations.IPASnapshotDbContext
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class Snapshot_Sprint8 : DbMigration
    {
        public override void Up()
        {
            AddColumn("Snapshot.tblCoverage", "EcheancePrime", c => c.Int());
            AddColumn("Snapshot.tblCoverage", "EstRMC", c => c.Boolean());
            // Both percentage columns start as decimal(18,2); Snapshot_Sprint8_1 narrows them
            // later, and rolling back past this migration runs that migration's Down first,
            // restoring this type before the columns are dropped.
            AddColumn("Snapshot.tblCoverage", "PourcentageAjustementPrime", c => c.Decimal(precision: 18, scale: 2));
            AddColumn("Snapshot.tblCoverage", "DureeAjustementPrime", c => c.Int());
            AddColumn("Snapshot.tblCoverage", "PoucentageAjustementCommission", c => c.Decimal(precision: 18, scale: 2));
            AddColumn("Snapshot.tblCoverage", "EstCotationSpeciale", c => c.Boolean());
        }
        
        public override void Down()
        {
            DropColumn("Snapshot.tblCoverage", "EstCotationSpeciale");
            DropColumn("Snapshot.tblCoverage", "PoucentageAjustementCommission");
            DropColumn("Snapshot.tblCoverage", "DureeAjustementPrime");
            DropColumn("Snapshot.tblCoverage", "PourcentageAjustementPrime");
            DropColumn("Snapshot.tblCoverage", "EstRMC");
            DropColumn("Snapshot.tblCoverage", "EcheancePrime");
        }
    }
}
