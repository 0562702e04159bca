/*
 * Marks a migration step with no schema change, since both Up and Down are empty.
 */
namespace FendeVan.Clients.Quanedor.Web.Migrations.IPASnapshotDbContext
{
    using System.Data.Entity.Migrations;
    
    public partial class Snapshot_L4_6 : DbMigration
    {
        public override void Up()
        {
        }
        
        public override void Down()
        {
        }
    }
}
