/*
 * Adds seven columns to the Snapshot.IEBT2008_RenseignementProfessionnel table and widens its
 * Revenu decimal; Down removes them in reverse order and narrows Revenu again.
 */
namespace FendeVan.Clients.Quanedor.Web.Migrations.IPASnapshotDbContext
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class Snapshot_L4_5 : DbMigration
    {
        public override void Up()
        {
            // The int columns are added as non-nullable, while the boolean flags below are
            // nullable, so rows that already exist get NULL for each flag.
            AddColumn("Snapshot.IEBT2008_RenseignementProfessionnel", "SituationEmploi", c => c.Int(nullable: false));
            AddColumn("Snapshot.IEBT2008_RenseignementProfessionnel", "MajorationRevenu", c => c.Boolean());
            AddColumn("Snapshot.IEBT2008_RenseignementProfessionnel", "ChoixTravailDomicile", c => c.Int(nullable: false));
            AddColumn("Snapshot.IEBT2008_RenseignementProfessionnel", "RecoitClientele", c => c.Boolean());
            AddColumn("Snapshot.IEBT2008_RenseignementProfessionnel", "CouvertAssuranceEmploi", c => c.Boolean());
            AddColumn("Snapshot.IEBT2008_RenseignementProfessionnel", "CouvertRegimeIndemnisation", c => c.Boolean());
            AddColumn("Snapshot.IEBT2008_RenseignementProfessionnel", "RegroupeContrat", c => c.Boolean());
            // Widening from precision 7 to 10 with scale 2 raises the largest storable amount from
            // 99999.99 to 99999999.99 without touching the cents.
            AlterColumn("Snapshot.IEBT2008_RenseignementProfessionnel", "Revenu", c => c.Decimal(precision: 10, scale: 2));
        }
        
        public override void Down()
        {
            // Narrowing back to 7,2 fails on SQL Server if any stored Revenu exceeds 99999.99, for
            // example 150000.00.
            AlterColumn("Snapshot.IEBT2008_RenseignementProfessionnel", "Revenu", c => c.Decimal(precision: 7, scale: 2));
            DropColumn("Snapshot.IEBT2008_RenseignementProfessionnel", "RegroupeContrat");
            DropColumn("Snapshot.IEBT2008_RenseignementProfessionnel", "CouvertRegimeIndemnisation");
            DropColumn("Snapshot.IEBT2008_RenseignementProfessionnel", "CouvertAssuranceEmploi");
            DropColumn("Snapshot.IEBT2008_RenseignementProfessionnel", "RecoitClientele");
            DropColumn("Snapshot.IEBT2008_RenseignementProfessionnel", "ChoixTravailDomicile");
            DropColumn("Snapshot.IEBT2008_RenseignementProfessionnel", "MajorationRevenu");
            DropColumn("Snapshot.IEBT2008_RenseignementProfessionnel", "SituationEmploi");
        }
    }
}
