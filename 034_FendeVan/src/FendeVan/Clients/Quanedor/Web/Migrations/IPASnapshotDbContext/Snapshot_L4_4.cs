/*
 * Up adds a one-character column to Snapshot.tblCoverage and four nullable columns to
 * Snapshot.IEBT2008_RenseignementProfessionnel, then drops that table's EstClasseRelevee flag.
 * Down drops the added columns and puts the flag back, in the opposite order.
 */
namespace FendeVan.Clients.Quanedor.Web.Migrations.IPASnapshotDbContext
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class Snapshot_L4_4 : DbMigration
    {
        public override void Up()
        {
            AddColumn("Snapshot.tblCoverage", "PeriodeProlongation", c => c.String(maxLength: 1));
            // Every added column is nullable, so existing rows keep null in it.
            AddColumn("Snapshot.IEBT2008_RenseignementProfessionnel", "ChoixHeureSemaine", c => c.Int());
            AddColumn("Snapshot.IEBT2008_RenseignementProfessionnel", "EstParental", c => c.Boolean());
            AddColumn("Snapshot.IEBT2008_RenseignementProfessionnel", "ClasseRelevee", c => c.String(maxLength: 2));
            AddColumn("Snapshot.IEBT2008_RenseignementProfessionnel", "CritereAdmissibilite", c => c.Int());
            // The drop runs last and discards the flag's values. No step copies them into
            // ClasseRelevee or the other new columns.
            DropColumn("Snapshot.IEBT2008_RenseignementProfessionnel", "EstClasseRelevee");
        }
        
        public override void Down()
        {
            // The flag comes back as a non-nullable boolean, but without the values it held before
            // Up ran.
            AddColumn("Snapshot.IEBT2008_RenseignementProfessionnel", "EstClasseRelevee", c => c.Boolean(nullable: false));
            DropColumn("Snapshot.IEBT2008_RenseignementProfessionnel", "CritereAdmissibilite");
            DropColumn("Snapshot.IEBT2008_RenseignementProfessionnel", "ClasseRelevee");
            DropColumn("Snapshot.IEBT2008_RenseignementProfessionnel", "EstParental");
            DropColumn("Snapshot.IEBT2008_RenseignementProfessionnel", "ChoixHeureSemaine");
            DropColumn("Snapshot.tblCoverage", "PeriodeProlongation");
        }
    }
}
