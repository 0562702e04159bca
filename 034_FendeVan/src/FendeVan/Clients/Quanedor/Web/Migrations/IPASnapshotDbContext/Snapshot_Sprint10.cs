/*
 * Adds a required integer column StatutIllustration to Snapshot.tblPortfolio on upgrade, and drops
 * the same column again on downgrade.
 */
using System.Data.Entity.Migrations;
namespace FendeVan.Clients.Quanedor.Web.Migrations.IPASnapshotDbContext
{
    public partial class Snapshot_Sprint10 : DbMigration
    {
        public override void Up()
        {
            AddColumn("Snapshot.tblPortfolio", "StatutIllustration", c => c.Int(nullable: false));
        }
        
        public override void Down()
        {
            DropColumn("Snapshot.tblPortfolio", "StatutIllustration");
        }
    }
}
