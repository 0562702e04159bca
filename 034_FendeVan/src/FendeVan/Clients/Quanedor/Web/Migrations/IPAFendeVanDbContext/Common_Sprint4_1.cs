/*
 * Adds a required integer column IPA_DernierNoPersonneMorale to Common.tblPolicy. Down removes it
 * again.
 */
namespace FendeVan.Clients.Quanedor.Web.Migrations.IPAFendeVanDbContext
{
    using System.Data.Entity.Migrations;
    
    public partial class Common_Sprint4_1 : DbMigration
    {
        public override void Up()
        {
            // Because this is declared nullable: false, every policy row must carry a value.
            AddColumn("Common.tblPolicy", "IPA_DernierNoPersonneMorale", c => c.Int(nullable: false));
        }
        
        public override void Down()
        {
            DropColumn("Common.tblPolicy", "IPA_DernierNoPersonneMorale");
        }
    }
}
