/*
 * Both steps are empty, so applying or reverting this migration changes no schema.
 */
namespace FendeVan.Core.Migrations.Snapshot
{
    using System.Data.Entity.Migrations;
    
    public partial class AddStatisticsEntity : DbMigration
    {
        public override void Up()
        {
        }
        
        public override void Down()
        {
        }
    }
}
