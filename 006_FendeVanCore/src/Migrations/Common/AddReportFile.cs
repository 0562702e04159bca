/*
 * Adds a required Boolean column Included to Common.tblReportFile on upgrade, and drops it and its
 * values on downgrade.
 */
namespace FendeVan.Core.Migrations.Common
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class AddReportFile : DbMigration
    {
        public override void Up()
        {
            AddColumn("Common.tblReportFile", "Included", c => c.Boolean(nullable: false));
        }
        
        public override void Down()
        {
            DropColumn("Common.tblReportFile", "Included");
        }
    }
}
