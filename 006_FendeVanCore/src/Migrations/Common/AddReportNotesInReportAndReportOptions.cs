/*
 * Adds a nullable free-text ReportNotes column to Common.tblReport on upgrade, and drops it and
 * any stored notes on downgrade.
 */
namespace FendeVan.Core.Migrations.Common
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class AddReportNotesInReportAndReportOptions : DbMigration
    {
        public override void Up()
        {
            AddColumn("Common.tblReport", "ReportNotes", c => c.String());
        }
        
        public override void Down()
        {
            DropColumn("Common.tblReport", "ReportNotes");
        }
    }
}
