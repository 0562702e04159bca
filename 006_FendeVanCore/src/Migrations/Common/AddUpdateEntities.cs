/*
 * Creates tables for published updates, their payloads and a log of update operations, and links
 * that log to the existing desktop token table. tblUpdate is the parent: tblUpdateContent shares
 * its key, and tblUpdateTracking can point at an update, a token, or both. Down removes links and
 * indexes before the tables.
 */
namespace FendeVan.Core.Migrations.Common
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class AddUpdateEntities : DbMigration
    {
        public override void Up()
        {
            // UpdateId is both the primary key and the foreign key to tblUpdate, so each update
            // has at most one content row. The payload can be stored inline in Content or
            // referenced by ExternalContentUri, and either may be null.
            CreateTable(
                "dbo.tblUpdateContent",
                c => new
                    {
                        UpdateId = c.Int(nullable: false),
                        ExternalContentUri = c.String(),
                        Content = c.Binary(),
                    })
                .PrimaryKey(t => t.UpdateId)
                .ForeignKey("dbo.tblUpdate", t => t.UpdateId)
                .Index(t => t.UpdateId);
            
            // Only Version and ApplicationTag are required, and the database generates UpdateId.
            CreateTable(
                "dbo.tblUpdate",
                c => new
                    {
                        UpdateId = c.Int(nullable: false, identity: true),
                        Version = c.Int(nullable: false),
                        ApplicationTag = c.String(nullable: false),
                        Creator = c.String(),
                        Comment = c.String(),
                        CreatedOn = c.DateTime(),
                        IsMandatory = c.Boolean(),
                    })
                .PrimaryKey(t => t.UpdateId);
            
            // UpdateId and DesktopTokenId are nullable, so a tracking row can be kept without
            // either reference.
            CreateTable(
                "dbo.tblUpdateTracking",
                c => new
                    {
                        UpdateTrackingId = c.Int(nullable: false, identity: true),
                        UpdateId = c.Int(),
                        DesktopTokenId = c.Int(),
                        ApplicationTag = c.String(),
                        Version = c.Int(),
                        IpAddress = c.String(),
                        Operation = c.String(),
                    })
                .PrimaryKey(t => t.UpdateTrackingId)
                .ForeignKey("dbo.tblUpdate", t => t.UpdateId)
                .Index(t => t.UpdateId)
                .Index(t => t.DesktopTokenId);
            // Named in full: the context's model, which EF reads for the principal key, no longer
            // holds tblDesktopToken.
            AddForeignKey("dbo.tblUpdateTracking", "DesktopTokenId", "dbo.tblDesktopToken", "DesktopTokenId");
            
        }
        
        public override void Down()
        {
            // Foreign keys are dropped first because SQL Server will not drop a table that a
            // constraint still references. tblDesktopToken itself stays, since this migration did
            // not create it.
            DropForeignKey("dbo.tblUpdateTracking", "UpdateId", "dbo.tblUpdate");
            DropForeignKey("dbo.tblUpdateTracking", "DesktopTokenId", "dbo.tblDesktopToken");
            DropForeignKey("dbo.tblUpdateContent", "UpdateId", "dbo.tblUpdate");
            DropIndex("dbo.tblUpdateTracking", new[] { "DesktopTokenId" });
            DropIndex("dbo.tblUpdateTracking", new[] { "UpdateId" });
            DropIndex("dbo.tblUpdateContent", new[] { "UpdateId" });
            DropTable("dbo.tblUpdateTracking");
            DropTable("dbo.tblUpdate");
            DropTable("dbo.tblUpdateContent");
        }
    }
}
