/*
 * Drops InsuredId from Common.tblParticipant. Down adds it back as a required int, but the dropped
 * values are not restored.
 */
namespace FendeVan.Core.Migrations.Common
{
    using System.Data.Entity.Migrations;
    
    public partial class Removed_InsuredId_From_tblParticipant : DbMigration
    {
        public override void Up()
        {
            DropColumn("Common.tblParticipant", "InsuredId");
        }
        
        public override void Down()
        {
            AddColumn("Common.tblParticipant", "InsuredId", c => c.Int(nullable: false));
        }
    }
}
