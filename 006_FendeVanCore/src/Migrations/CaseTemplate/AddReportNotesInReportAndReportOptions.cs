/*
 * Marks a point in the CaseTemplate migration history, but its empty Up and Down change no schema.
 */
namespace FendeVan.Core.Migrations.CaseTemplate
{
    using System.Data.Entity.Migrations;
    
    public partial class AddReportNotesInReportAndReportOptions : DbMigration
    {
        public override void Up()
        {
        }
        
        public override void Down()
        {
        }
    }
}
