/*
 * Adds a nullable integer TaxStrategy column to tblPolicy, so existing policies get null. Down
 * drops it along with its values.
 */
namespace FendeVan.Core.Migrations.Common
{
    using System.Data.Entity.Migrations;
    
    public sealed partial class Added_TaxStrategy : DbMigration
    {
        public override void Up()
        {
            AddColumn("Common.tblPolicy", "TaxStrategy", c => c.Int());
        }
        
        public override void Down()
        {
            DropColumn("Common.tblPolicy", "TaxStrategy");
        }
    }
}
