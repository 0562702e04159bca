/*
 * Drops both template tables, starting with the one that holds the foreign key to the content
 * table; rollback does nothing.
 */
namespace FendeVan.Core.Migrations.Common
{
    using System.Data.Entity.Migrations;
    
    public partial class Removed_dboTemplate : DbMigration
    {
        public override void Up()
        {
            this.DropTable("dbo.tblTemplate");
            this.DropTable("dbo.tblTemplateContent");
        }
        
        public override void Down()
        {
        }
    }
}
