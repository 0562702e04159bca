/*
 * Empty baseline migration: Up and Down make no schema changes.
 */
using System.Data.Entity.Migrations;

namespace FendeVan.Clients.Quanedor.Web.Migrations.IPAFendeVanDbContext
{
    public partial class Initial : DbMigration
    {
        public override void Up()
        {
        }
        
        public override void Down()
        {
        }
    }
}
