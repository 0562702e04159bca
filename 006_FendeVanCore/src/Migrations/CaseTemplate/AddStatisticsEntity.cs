/*
 * Up is empty, so applying this migration changes no schema.
 */
namespace FendeVan.Core.Migrations.CaseTemplate
{
    using System.Data.Entity.Migrations;
    
    public partial class AddStatisticsEntity : DbMigration
    {
        public override void Up()
        {
        }
    }
}
