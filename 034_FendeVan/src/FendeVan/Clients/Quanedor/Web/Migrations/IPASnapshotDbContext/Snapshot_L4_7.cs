/*
 * Adds a non-nullable int column to Snapshot.tblPolicy and another to the professional-information
 * snapshot table; Down drops both.
 */
namespace FendeVan.Clients.Quanedor.Web.Migrations.IPASnapshotDbContext
{
    using System.Data.Entity.Migrations;
    
    public partial class Snapshot_L4_7 : DbMigration
    {
        public override void Up()
        {
            AddColumn("Snapshot.tblPolicy", "SituationFamiliale", c => c.Int(nullable: false));
            AddColumn("Snapshot.IEBT2008_RenseignementProfessionnel", "ChoixAdmissibiliteEssentiel", c => c.Int(nullable: false));
        }
        
        public override void Down()
        {
            // Columns are dropped in the reverse order of Up.
            DropColumn("Snapshot.IEBT2008_RenseignementProfessionnel", "ChoixAdmissibiliteEssentiel");
            DropColumn("Snapshot.tblPolicy", "SituationFamiliale");
        }
    }
}
