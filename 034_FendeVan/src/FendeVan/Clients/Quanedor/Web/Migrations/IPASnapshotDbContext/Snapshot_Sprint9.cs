/*
 * Up adds four flag columns to Snapshot.tblPolicy and four equivalence columns to
 * Snapshot.tblCoverage, and Down removes exactly those eight columns to undo the upgrade.
 */
namespace FendeVan.Clients.Quanedor.Web.Migrations.IPASnapshotDbContext
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class Snapshot_Sprint9 : DbMigration
    {
        public override void Up()
        {
            // The Boolean columns are declared with no nullable argument, so they accept null and
            // existing rows need no value.
            AddColumn("Snapshot.tblPolicy", "EstCotationSpeciale", c => c.Boolean());
            AddColumn("Snapshot.tblPolicy", "AppliquerFraisPoliceSecondaire", c => c.Boolean());
            AddColumn("Snapshot.tblPolicy", "DesactiverCalculRabais", c => c.Boolean());
            AddColumn("Snapshot.tblPolicy", "EstObsolete", c => c.Boolean());
            AddColumn("Snapshot.tblCoverage", "EstTransformation", c => c.Boolean());
            // AgeEquivalent is the only non-nullable column in this step, unlike the nullable
            // columns added around it.
            AddColumn("Snapshot.tblCoverage", "AgeEquivalent", c => c.Int(nullable: false));
            AddColumn("Snapshot.tblCoverage", "SexeEquivalent", c => c.String(maxLength: 1));
            AddColumn("Snapshot.tblCoverage", "StatutEquivalent", c => c.Boolean());
        }
        
        public override void Down()
        {
            // The columns are dropped in the reverse of their order in Up, coverage columns first,
            // so the last column added is the first removed.
            DropColumn("Snapshot.tblCoverage", "StatutEquivalent");
            DropColumn("Snapshot.tblCoverage", "SexeEquivalent");
            DropColumn("Snapshot.tblCoverage", "AgeEquivalent");
            DropColumn("Snapshot.tblCoverage", "EstTransformation");
            DropColumn("Snapshot.tblPolicy", "EstObsolete");
            DropColumn("Snapshot.tblPolicy", "DesactiverCalculRabais");
            DropColumn("Snapshot.tblPolicy", "AppliquerFraisPoliceSecondaire");
            DropColumn("Snapshot.tblPolicy", "EstCotationSpeciale");
        }
    }
}
