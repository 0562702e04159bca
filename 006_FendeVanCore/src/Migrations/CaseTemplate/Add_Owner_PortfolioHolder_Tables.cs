/*
 * Creates two tables in the CaseTemplate schema, each holding only a non-nullable integer primary
 * key, and Down removes them again. Neither key column is declared as an identity, so every insert
 * must supply its own id value.
 */
namespace FendeVan.Core.Migrations.CaseTemplate
{
    using System.Data.Entity.Migrations;
    
    public partial class Add_Owner_PortfolioHolder_Tables : DbMigration
    {
        public override void Up()
        {
            CreateTable(
                "CaseTemplate.tblOwner",
                c => new
                    {
                        OwnerId = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.OwnerId);
            
            CreateTable(
                "CaseTemplate.tblPortfolioHolder",
                c => new
                    {
                        PortfolioHolderId = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.PortfolioHolderId);
            
        }
        
        public override void Down()
        {
            // Drops the tables in the reverse of the order Up created them.
            DropTable("CaseTemplate.tblPortfolioHolder");
            DropTable("CaseTemplate.tblOwner");
        }
    }
}
