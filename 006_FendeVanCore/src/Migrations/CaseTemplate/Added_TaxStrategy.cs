/*
 * Adds a nullable integer TaxStrategy column to the CaseTemplate policy table; Down removes it.
 */
namespace FendeVan.Core.Migrations.CaseTemplate
{
    using System.Data.Entity.Migrations;
    
    public partial class Added_TaxStrategy : DbMigration
    {
        public override void Up()
        {
            AddColumn("CaseTemplate.tblPolicy", "TaxStrategy", c => c.Int());
        }
        
        public override void Down()
        {
            DropColumn("CaseTemplate.tblPolicy", "TaxStrategy");
        }
    }
}
