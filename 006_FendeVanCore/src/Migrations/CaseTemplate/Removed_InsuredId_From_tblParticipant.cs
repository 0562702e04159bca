/*
 * Removes InsuredId from CaseTemplate.tblParticipant. Down adds it back as a non-nullable integer,
 * but the dropped values are not restored.
 */
namespace FendeVan.Core.Migrations.CaseTemplate
{
    using System.Data.Entity.Migrations;
    
    public partial class Removed_InsuredId_From_tblParticipant : DbMigration
    {
        public override void Up()
        {
            DropColumn("CaseTemplate.tblParticipant", "InsuredId");
        }
        
        public override void Down()
        {
            AddColumn("CaseTemplate.tblParticipant", "InsuredId", c => c.Int(nullable: false));
        }
    }
}
