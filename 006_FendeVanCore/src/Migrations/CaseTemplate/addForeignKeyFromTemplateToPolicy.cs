/*
 * Indexes the PolicyId column of dbo.tblTemplate and links it to CaseTemplate.tblPolicy across
 * schemas; no column is added, so PolicyId must already exist, and Down drops the key before the
 * index.
 */
namespace FendeVan.Core.Migrations.CaseTemplate
{
    using System.Data.Entity.Migrations;
    
    public partial class addForeignKeyFromTemplateToPolicy : DbMigration
    {
        public override void Up()
        {
            CreateIndex("dbo.tblTemplate", "PolicyId");
            AddForeignKey("dbo.tblTemplate", "PolicyId", "CaseTemplate.tblPolicy", "PolicyId");
        }
        
        public override void Down()
        {
            DropForeignKey("dbo.tblTemplate", "PolicyId", "CaseTemplate.tblPolicy");
            DropIndex("dbo.tblTemplate", new[] { "PolicyId" });
        }
    }
}
