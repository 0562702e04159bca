/*
 * Adds a nullable text column ReportNotes to Snapshot.tblReport, and Down removes it again.
 */
namespace FendeVan.Core.Migrations.Snapshot
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class AddReportNotesInReportAndReportOptions : DbMigration
    {
        public override void Up()
        {
            AddColumn("Snapshot.tblReport", "ReportNotes", c => c.String());
        }
        
        public override void Down()
        {
            // Dropping the column discards any notes already stored.
            DropColumn("Snapshot.tblReport", "ReportNotes");
        }
    }
}
