/*
 * Gives each row of dbo.tblTemplate a required PolicyId that must name a row of Common.tblPolicy,
 * indexing it first; Down drops the key and the index before the column, since the column cannot
 * be dropped while they depend on it.
 */
namespace FendeVan.Core.Migrations.Common
{
    using System.Data.Entity.Migrations;
    
    public partial class addForeignKeyFromTemplateToPolicy : DbMigration
    {
        /// <summary>
        /// The template's policy, whose key and index Init (2017) drops.
        /// </summary>
        public override void Up()
        {
            AddColumn("dbo.tblTemplate", "PolicyId", c => c.Int(nullable: false));
            CreateIndex("dbo.tblTemplate", "PolicyId");
            AddForeignKey("dbo.tblTemplate", "PolicyId", "Common.tblPolicy", "PolicyId");
        }

        public override void Down()
        {
            DropForeignKey("dbo.tblTemplate", "PolicyId", "Common.tblPolicy");
            DropIndex("dbo.tblTemplate", new[] { "PolicyId" });
            DropColumn("dbo.tblTemplate", "PolicyId");
        }
    }
}
