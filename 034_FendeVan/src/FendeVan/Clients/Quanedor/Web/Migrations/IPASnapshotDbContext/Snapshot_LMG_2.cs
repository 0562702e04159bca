/*
 * Turns IdProjectionPerso from an identity column into a plain required integer that inserts must
 * supply; Down makes it an identity again.
 */
namespace FendeVan.Clients.Quanedor.Web.Migrations.IPASnapshotDbContext
{
    using System.Data.Entity.Migrations;
    
    public partial class Snapshot_LMG_2 : DbMigration
    {
        public override void Up()
        {
            // The key is dropped first because a key column cannot be dropped; re-adding the
            // column discards its old values.
            DropPrimaryKey("Snapshot.IEBT2007_ProjectionPerso");
            DropColumn("Snapshot.IEBT2007_ProjectionPerso", "IdProjectionPerso");
            AddColumn("Snapshot.IEBT2007_ProjectionPerso", "IdProjectionPerso", c => c.Int(nullable: false));
            AddPrimaryKey("Snapshot.IEBT2007_ProjectionPerso", "IdProjectionPerso");
        }
        
        public override void Down()
        {
            DropPrimaryKey("Snapshot.IEBT2007_ProjectionPerso");
            AlterColumn("Snapshot.IEBT2007_ProjectionPerso", "IdProjectionPerso", c => c.Int(nullable: false, identity: true));
            AddPrimaryKey("Snapshot.IEBT2007_ProjectionPerso", "IdProjectionPerso");
        }
    }
}
