/*
 * Adds a required Included flag to CaseTemplate.tblReportFile, giving existing rows false; Down
 * drops the column again.
 */
namespace FendeVan.Core.Migrations.CaseTemplate
{
using System;
using System.Data.Entity.Migrations;
    
    public partial class AddReportFile : DbMigration
    {
        public override void Up()
        {
            AddColumn("CaseTemplate.tblReportFile", "Included", c => c.Boolean(nullable: false, defaultValue: false));
        }
        
        public override void Down()
        {
            DropColumn("CaseTemplate.tblReportFile", "Included");
        }
    }
}
