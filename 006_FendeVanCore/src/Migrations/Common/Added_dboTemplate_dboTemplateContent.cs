/*
 * Creates a template table and a template content table, tying each template to one content row
 * and to one agent row, and undoes all of it on rollback. Each foreign key column also gets its
 * own index.
 */
namespace FendeVan.Core.Migrations.Common
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class Added_dboTemplate_dboTemplateContent : DbMigration
    {
        public override void Up()
        {
            // Both foreign key columns are non-nullable, so every template row must point at an
            // existing agent row and an existing content row.
            this.CreateTable(
                "dbo.tblTemplate",
                c => new
                    {
                        TemplateId = c.Int(nullable: false, identity: true),
                        AgentId = c.Int(nullable: false),
                        ReportingServicesReportId = c.Int(nullable: false),
                        TemplateType = c.Int(nullable: false),
                        TemplateContents_TemplateContentId = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.TemplateId)
                .ForeignKey("dbo.tblTemplateContent", t => t.TemplateContents_TemplateContentId)
                .Index(t => t.AgentId)
                .Index(t => t.TemplateContents_TemplateContentId);
            // Named in full: the context's model, which EF reads for the principal key, does not
            // hold tblAgent.
            this.AddForeignKey("dbo.tblTemplate", "AgentId", "dbo.tblAgent", "AgentId");
            
            // Strings given no maxLength map to unbounded columns; only TemplateName is capped, at
            // 200 characters.
            this.CreateTable(
                "dbo.tblTemplateContent",
                c => new
                    {
                        TemplateContentId = c.Int(nullable: false, identity: true),
                        UsernameIdentifier = c.String(nullable: false),
                        TemplateName = c.String(nullable: false, maxLength: 200),
                        Label = c.String(),
                        Description = c.String(),
                        Data = c.String(nullable: false),
                        Concurrency = c.DateTime(nullable: false),
                        CreatedOn = c.DateTime(nullable: false),
                    })
                .PrimaryKey(t => t.TemplateContentId);
            
        }
        
        public override void Down()
        {
            // The foreign keys go first because a table that another table's constraint references
            // cannot be dropped; once both constraints are gone, the tables can be dropped in
            // either order.
            this.DropForeignKey("dbo.tblTemplate", "AgentId", "dbo.tblAgent");
            this.DropForeignKey("dbo.tblTemplate", "TemplateContents_TemplateContentId", "dbo.tblTemplateContent");
            this.DropIndex("dbo.tblTemplate", new[] { "TemplateContents_TemplateContentId" });
            this.DropIndex("dbo.tblTemplate", new[] { "AgentId" });
            this.DropTable("dbo.tblTemplateContent");
            this.DropTable("dbo.tblTemplate");
        }
    }
}
