/*
 * Migration that adds an address line and a required Discriminator column to dbo.tblBusinessCard.
 * Down drops both.
 */
using System.Data.Entity.Migrations;

namespace FendeVan.Clients.Quanedor.Web.Migrations.IPAFendeVanDbContext
{
    public partial class IPA_BusinessCardEx : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.tblBusinessCard", "IPA_AdresseLigne1", c => c.String());
            // This is required and limited to 128 characters, the shape EF uses for a
            // table-per-hierarchy discriminator.
            AddColumn("dbo.tblBusinessCard", "Discriminator", c => c.String(nullable: false, maxLength: 128));
        }
        
        public override void Down()
        {
            DropColumn("dbo.tblBusinessCard", "Discriminator");
            DropColumn("dbo.tblBusinessCard", "IPA_AdresseLigne1");
        }
    }
}
