/*
 * Adds a ReportNotes column to CaseTemplate.tblReport, and Down drops it, which discards any notes
 * stored there.
 */
namespace FendeVan.Core.Migrations.CaseTemplate
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class AddedReportNotesInReportAndReportOptionFix : DbMigration
    {
        public override void Up()
        {
            // String() with no length or nullable argument gives a nullable text column, so
            // existing reports start with null notes.
            AddColumn("CaseTemplate.tblReport", "ReportNotes", c => c.String());
        }
        
        public override void Down()
        {
            DropColumn("CaseTemplate.tblReport", "ReportNotes");
        }
    }
}
