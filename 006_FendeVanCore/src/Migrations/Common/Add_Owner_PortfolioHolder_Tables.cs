namespace FendeVan.Core.Migrations.Common
{
    using System.Data.Entity.Migrations;
    
    public partial class Add_Owner_PortfolioHolder_Tables : DbMigration
    {
        public override void Up()
        {
            // Both tables start with only an identity key; participant links are added by a later
            // migration.
            CreateTable(
                "Common.tblOwner",
                c => new
                    {
                        OwnerId = c.Int(nullable: false, identity: true),
                    })
                .PrimaryKey(t => t.OwnerId);
            
            CreateTable(
                "Common.tblPortfolioHolder",
                c => new
                    {
                        PortfolioHolderId = c.Int(nullable: false, identity: true),
                    })
                .PrimaryKey(t => t.PortfolioHolderId);

        }
        
        public override void Down()
        {
            // Dropped in reverse order of creation so Down mirrors Up.
            DropTable("Common.tblPortfolioHolder");
            DropTable("Common.tblOwner");
        }
    }
}
