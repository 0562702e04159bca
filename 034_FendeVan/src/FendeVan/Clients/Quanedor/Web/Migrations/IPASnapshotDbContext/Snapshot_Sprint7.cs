/*
 * Extends the Snapshot.tblInsuredCoverage table with seven columns; Up adds them and Down drops
 * them in exactly reverse order, so running Down after Up restores the earlier table shape and
 * discards whatever those columns held.
 */
namespace FendeVan.Clients.Quanedor.Web.Migrations.IPASnapshotDbContext
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class Snapshot_Sprint7 : DbMigration
    {
        public override void Up()
        {
            AddColumn("Snapshot.tblInsuredCoverage", "IPA_UWClass", c => c.Int());
            AddColumn("Snapshot.tblInsuredCoverage", "IPA_TobaccoUse", c => c.Boolean());
            AddColumn("Snapshot.tblInsuredCoverage", "IPA_InsuredHasRating", c => c.Boolean());
            AddColumn("Snapshot.tblInsuredCoverage", "IPA_PermTableRating", c => c.Int());
            // Precision 19 with scale 4 leaves 15 digits before the point and 4 after, so the
            // largest storable value is 999999999999999.9999.
            AddColumn("Snapshot.tblInsuredCoverage", "IPA_TempFlatExtra", c => c.Decimal(precision: 19, scale: 4));
            AddColumn("Snapshot.tblInsuredCoverage", "IPA_TempFlatExtraDuration", c => c.Int());
            // Unlike the six nullable columns above, this one is required and capped at 128
            // characters, the shape Entity Framework uses for the column that records each row's
            // type when one table stores several entity classes.
            AddColumn("Snapshot.tblInsuredCoverage", "Discriminator", c => c.String(nullable: false, maxLength: 128));
        }
        
        public override void Down()
        {
            DropColumn("Snapshot.tblInsuredCoverage", "Discriminator");
            DropColumn("Snapshot.tblInsuredCoverage", "IPA_TempFlatExtraDuration");
            DropColumn("Snapshot.tblInsuredCoverage", "IPA_TempFlatExtra");
            DropColumn("Snapshot.tblInsuredCoverage", "IPA_PermTableRating");
            DropColumn("Snapshot.tblInsuredCoverage", "IPA_InsuredHasRating");
            DropColumn("Snapshot.tblInsuredCoverage", "IPA_TobaccoUse");
            DropColumn("Snapshot.tblInsuredCoverage", "IPA_UWClass");
        }
    }
}
