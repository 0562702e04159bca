/*
 * Gives portfolio e-app rows an optional PolicyId, indexed and tied to tblPolicy by a foreign key.
 * Because it is nullable, existing rows stay valid with null.
 */
namespace FendeVan.Core.Migrations.Common
{
    using System.Data.Entity.Migrations;
    
    public sealed partial class PortfolioEApp_Add_PolicyId : DbMigration
    {
        public override void Up()
        {
            AddColumn("Common.tblPortfolioEApp", "PolicyId", c => c.Int());
            CreateIndex("Common.tblPortfolioEApp", "PolicyId");
            AddForeignKey("Common.tblPortfolioEApp", "PolicyId", "Common.tblPolicy", "PolicyId");
        }
        
        public override void Down()
        {
            // Down undoes Up in reverse order: the key, then the index, then the column.
            DropForeignKey("Common.tblPortfolioEApp", "PolicyId", "Common.tblPolicy");
            DropIndex("Common.tblPortfolioEApp", new[] { "PolicyId" });
            DropColumn("Common.tblPortfolioEApp", "PolicyId");
        }
    }
}
