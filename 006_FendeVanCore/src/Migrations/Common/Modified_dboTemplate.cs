/*
 * Creates dbo.tblTemplate, keyed by an identity TemplateId and tied to dbo.tblAgent through an
 * indexed AgentId, then dbo.tblTemplateContent, whose rows each point at one template. The content
 * table must come second because its foreign key needs tblTemplate to exist. Down drops keys and
 * indexes first, then the content table before the template table it references.
 */
namespace FendeVan.Core.Migrations.Common
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class Modified_dboTemplate : DbMigration
    {
        public override void Up()
        {
            CreateTable(
                "dbo.tblTemplate",
                c => new
                    {
                        TemplateId = c.Int(nullable: false, identity: true),
                        AgentId = c.Int(nullable: false),
                        ProductGroupId = c.Int(nullable: false),
                        InsurerName = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.TemplateId)
                .Index(t => t.AgentId);
            // Named in full: the context's model, which EF reads for the principal key, does not
            // hold tblAgent.
            AddForeignKey("dbo.tblTemplate", "AgentId", "dbo.tblAgent", "AgentId");
            
            // TemplateId carries both the foreign key and an index; Disclaimer is capped at 200
            // characters while the other text columns have no length limit, and Introduction,
            // Disclaimer and MarketPrice may not be null.
            CreateTable(
                "dbo.tblTemplateContent",
                c => new
                    {
                        TemplateContentId = c.Int(nullable: false, identity: true),
                        Introduction = c.String(nullable: false),
                        Disclaimer = c.String(nullable: false, maxLength: 200),
                        Acceptance = c.String(),
                        Footer = c.String(),
                        MarketPrice = c.String(nullable: false),
                        CreatedDate = c.DateTime(nullable: false),
                        ModifiedDate = c.DateTime(nullable: false),
                        TemplateId = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.TemplateContentId)
                .ForeignKey("dbo.tblTemplate", t => t.TemplateId)
                .Index(t => t.TemplateId);
            
        }
        
        public override void Down()
        {
            DropForeignKey("dbo.tblTemplate", "AgentId", "dbo.tblAgent");
            DropForeignKey("dbo.tblTemplateContent", "TemplateId", "dbo.tblTemplate");
            DropIndex("dbo.tblTemplateContent", new[] { "TemplateId" });
            DropIndex("dbo.tblTemplate", new[] { "AgentId" });
            // This is the reverse of Up's creation order; tblAgent itself is left in place.
            DropTable("dbo.tblTemplateContent");
            DropTable("dbo.tblTemplate");
        }
    }
}
