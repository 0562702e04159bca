namespace FendeVan.Core.Migrations.CaseTemplate
{
    using System;
    using System.CodeDom.Compiler;
    using System.Data.Entity.Infrastructure.Annotations;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    
    [GeneratedCode("EntityFramework.Migrations", "6.1.3-40302")]
    public sealed partial class Init : DbMigration, IMigrationMetadata
    {
        public override void Up()
        {
            CreateTable(
                "dbo.Action",
                c => new
                    {
                        ActionId = c.Int(nullable: false),
                        CaseId = c.Int(),
                        Approved = c.Boolean(nullable: false),
                        ApprovedBy = c.String(maxLength: 128),
                        Discount = c.Int(nullable: false),
                        TypeTemplateId = c.Int(nullable: false),
                        Creator = c.String(maxLength: 128),
                        CurrentPersonWorkGroupId = c.Int(),
                        CurrentPersonId = c.Int(),
                    })
                .PrimaryKey(t => t.ActionId);
            
            CreateTable(
                "dbo.UpdateEntity",
                c => new
                    {
                        UpdateEntityId = c.Int(nullable: false, identity: true),
                        ActionId = c.Int(nullable: false),
                        PersonWorkGroupId = c.Int(nullable: false),
                        PersonId = c.Int(nullable: false),
                        FlowType = c.String(maxLength: 128),
                        Amount = c.Decimal(nullable: false, precision: 18, scale: 2),
                        Result = c.String(maxLength: 128),
                        TemplateId = c.Int(nullable: false),
                        SetId = c.Int(),
                        Settled = c.Boolean(nullable: false),
                        SettledBy = c.String(maxLength: 128),
                    })
                .PrimaryKey(t => t.UpdateEntityId)
                .ForeignKey("dbo.Action", t => t.ActionId, cascadeDelete: true)
                .Index(t => t.ActionId);
            
            CreateTable(
                "dbo.PerformanceDistributionUpdateEntity",
                c => new
                    {
                        PerformanceDistributionUpdateEntityId = c.Int(nullable: false, identity: true),
                        PerformanceDistributionId = c.Int(nullable: false),
                        PersonId = c.Int(nullable: false),
                        PositionWorkGroupId = c.Int(nullable: false),
                        Amount = c.Decimal(nullable: false, precision: 18, scale: 2),
                        PersonDistributionSetId = c.Int(),
                        UpdateEntityId = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.PerformanceDistributionUpdateEntityId)
                .ForeignKey("dbo.UpdateEntity", t => t.UpdateEntityId, cascadeDelete: true)
                .Index(t => t.UpdateEntityId);
            
            CreateTable(
                "dbo.Action_History",
                c => new
                    {
                        Action_HistoryId = c.Int(nullable: false),
                        ActionId = c.Int(),
                        Action_Id = c.Int(),
                        CaseId = c.Int(),
                        Approved = c.Boolean(nullable: false),
                        ApprovedBy = c.String(maxLength: 128),
                        Discount = c.Int(nullable: false),
                        TypeTemplateId = c.Int(nullable: false),
                        Creator = c.String(maxLength: 128),
                        CurrentPersonWorkGroupId = c.Int(),
                        CurrentPersonId = c.Int(),
                    })
                .PrimaryKey(t => t.Action_HistoryId)
                .ForeignKey("dbo.Action", t => t.Action_Id)
                .Index(t => t.Action_Id);
            
            CreateTable(
                "dbo.UpdateEntity_History",
                c => new
                    {
                        Action_HistoryId = c.Int(nullable: false),
                        UpdateEntityId = c.Int(),
                        ActionId = c.Int(nullable: false),
                        PersonWorkGroupId = c.Int(nullable: false),
                        PersonId = c.Int(nullable: false),
                        FlowType = c.String(maxLength: 128),
                        Amount = c.Decimal(nullable: false, precision: 19, scale: 4),
                        Result = c.String(maxLength: 128),
                        TemplateId = c.Int(nullable: false),
                        SetId = c.Int(),
                        Settled = c.Boolean(nullable: false),
                        SettledBy = c.String(maxLength: 128),
                        Creator = c.String(nullable: false, maxLength: 16),
                        CreateDate = c.DateTime(nullable: false),
                        UpdateDate = c.DateTime(nullable: false),
                        Updater = c.String(nullable: false, maxLength: 16),
                        Action_Id = c.Int(),
                        UpdateEntity_UpdateEntityId = c.Int(),
                    })
                .PrimaryKey(t => t.Action_HistoryId)
                .ForeignKey("dbo.UpdateEntity", t => t.Action_HistoryId)
                .ForeignKey("dbo.Action", t => t.Action_Id)
                .ForeignKey("dbo.UpdateEntity", t => t.UpdateEntity_UpdateEntityId)
                .Index(t => t.Action_HistoryId)
                .Index(t => t.Action_Id)
                .Index(t => t.UpdateEntity_UpdateEntityId);
            
            CreateTable(
                "dbo.PerformanceDistributionUpdateEntity_History",
                c => new
                    {
                        Action_HistoryId = c.Int(nullable: false),
                        PerformanceDistributionUpdateEntityId = c.Int(),
                        PerformanceDistributionId = c.Int(nullable: false),
                        PersonId = c.Int(nullable: false),
                        PositionWorkGroupId = c.Int(nullable: false),
                        Amount = c.Decimal(nullable: false, precision: 18, scale: 2),
                        PersonDistributionSetId = c.Int(),
                        UpdateEntityId = c.Int(nullable: false),
                        Creator = c.String(nullable: false, maxLength: 16),
                        CreateDate = c.DateTime(nullable: false),
                        UpdateDate = c.DateTime(nullable: false),
                        Updater = c.String(nullable: false, maxLength: 16),
                        UpdateEntity_UpdateEntityId = c.Int(),
                        PerformanceDistributionUpdateEntity_PerformanceDistributionUpdateEntityId = c.Int(),
                    })
                .PrimaryKey(t => t.Action_HistoryId)
                .ForeignKey("dbo.PerformanceDistributionUpdateEntity", t => t.Action_HistoryId)
                .ForeignKey("dbo.UpdateEntity", t => t.UpdateEntity_UpdateEntityId)
                .ForeignKey("dbo.PerformanceDistributionUpdateEntity", t => t.PerformanceDistributionUpdateEntity_PerformanceDistributionUpdateEntityId)
                .Index(t => t.Action_HistoryId)
                .Index(t => t.UpdateEntity_UpdateEntityId)
                .Index(t => t.PerformanceDistributionUpdateEntity_PerformanceDistributionUpdateEntityId);
            
        }
        
        public override void Down()
        {
            DropForeignKey("dbo.PerformanceDistributionUpdateEntity_History", "PerformanceDistributionUpdateEntity_PerformanceDistributionUpdateEntityId", "dbo.PerformanceDistributionUpdateEntity");
            DropForeignKey("dbo.PerformanceDistributionUpdateEntity_History", "UpdateEntity_UpdateEntityId", "dbo.UpdateEntity");
            DropForeignKey("dbo.PerformanceDistributionUpdateEntity_History", "Action_HistoryId", "dbo.PerformanceDistributionUpdateEntity");
            DropForeignKey("dbo.UpdateEntity_History", "UpdateEntity_UpdateEntityId", "dbo.UpdateEntity");
            DropForeignKey("dbo.UpdateEntity_History", "Action_Id", "dbo.Action");
            DropForeignKey("dbo.UpdateEntity_History", "Action_HistoryId", "dbo.UpdateEntity");
            DropForeignKey("dbo.Action_History", "Action_Id", "dbo.Action");
            DropForeignKey("dbo.PerformanceDistributionUpdateEntity", "UpdateEntityId", "dbo.UpdateEntity");
            DropForeignKey("dbo.UpdateEntity", "ActionId", "dbo.Action");
            DropIndex("dbo.PerformanceDistributionUpdateEntity_History", new[] { "PerformanceDistributionUpdateEntity_PerformanceDistributionUpdateEntityId" });
            DropIndex("dbo.PerformanceDistributionUpdateEntity_History", new[] { "UpdateEntity_UpdateEntityId" });
            DropIndex("dbo.PerformanceDistributionUpdateEntity_History", new[] { "Action_HistoryId" });
            DropIndex("dbo.UpdateEntity_History", new[] { "UpdateEntity_UpdateEntityId" });
            DropIndex("dbo.UpdateEntity_History", new[] { "Action_Id" });
            DropIndex("dbo.UpdateEntity_History", new[] { "Action_HistoryId" });
            DropIndex("dbo.Action_History", new[] { "Action_Id" });
            DropIndex("dbo.PerformanceDistributionUpdateEntity", new[] { "UpdateEntityId" });
            DropIndex("dbo.UpdateEntity", new[] { "ActionId" });
            DropTable("dbo.PerformanceDistributionUpdateEntity_History");
            DropTable("dbo.UpdateEntity_History");
            DropTable("dbo.Action_History");
            DropTable("dbo.PerformanceDistributionUpdateEntity");
            DropTable("dbo.UpdateEntity");
            DropTable("dbo.Action");
        }
    }
}
