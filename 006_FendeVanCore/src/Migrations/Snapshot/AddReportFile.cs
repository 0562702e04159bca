/*
 * Adds a non-nullable Included flag to Snapshot.tblReportFile, with existing rows getting false;
 * Down drops the column and every stored value.
 */
namespace FendeVan.Core.Migrations.Snapshot
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class AddReportFile : DbMigration
    {
        public override void Up()
        {
            AddColumn("Snapshot.tblReportFile", "Included", c => c.Boolean(nullable: false, defaultValue: false));
        }
        
        public override void Down()
        {
            DropColumn("Snapshot.tblReportFile", "Included");
        }
    }
}
