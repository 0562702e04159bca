/*
 * Up and Down are both empty, so this step adds or removes no table, column or key.
 */
namespace FendeVan.Clients.Quanedor.Web.Migrations.IPASnapshotDbContext
{
    using System.Data.Entity.Migrations;
    
    public partial class Snapshot_L4_3 : DbMigration
    {
        public override void Up()
        {
        }
        
        public override void Down()
        {
        }
    }
}
