/*
 * Records a migration step that leaves the schema unchanged in both directions.
 */
namespace FendeVan.Core.Migrations.CaseTemplate
{
    using System.Data.Entity.Migrations;
    
    public partial class PortfolioEApp_Add_PolicyId : DbMigration
    {
        public override void Up()
        {
        }
        
        public override void Down()
        {
        }
    }
}
