/*
 * Adds a nullable integer SortPosition column to the link and section tables, and drops both
 * columns on rollback in reverse order.
 */
namespace FendeVan.Core.Migrations.Common
{
    using System.Data.Entity.Migrations;
    
    public partial class AddSortPositionToSectionAndLink : DbMigration
    {
        public override void Up()
        {
            // Int() without nullable: false leaves the column nullable, so existing rows need no
            // default value.
            this.AddColumn("ProductSelector.Link", "SortPosition", c => c.Int());
            this.AddColumn("ProductSelector.Section", "SortPosition", c => c.Int());
        }
        
        public override void Down()
        {
            this.DropColumn("ProductSelector.Section", "SortPosition");
            this.DropColumn("ProductSelector.Link", "SortPosition");
        }
    }
}
