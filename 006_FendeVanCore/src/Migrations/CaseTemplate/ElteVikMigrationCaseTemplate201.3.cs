using System;
using System.Data.Entity.Migrations;
    
namespace FendeVan.Core.Migrations.CaseTemplate
{
    using System;
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    
    [GeneratedCode("EntityFramework.Migrations", "6.1.0-30225")]
    public sealed partial class ElteVikMigrationCaseTemplate201 : DbMigration, IMigrationMetadata
    {
        public override void Up()
        {
            CreateTable(
                "dbo.CaseTemplateChapter",
                c => new
                    {
                        Id = c.Int(nullable: false),
                        CaseTemplateId = c.Int(nullable: false),
                        Title = c.String(maxLength: 50),
                        Description = c.String(maxLength: 50),
                        ChapterLetter = c.String(maxLength: 1),
                        IsOptional = c.Boolean(),
                        ChapterNumber = c.Int(),
                        LastModified = c.DateTime(),
                        ModifiedBy = c.Int(),
                        ApplyChapter = c.Boolean(nullable: false),
                        AllowReminder = c.Boolean(nullable: false),
                        TeamId = c.Int(),
                        CapacityInDayPoints = c.Decimal(precision: 19, scale: 4),
                        UsedCapacityInDayPoints = c.Decimal(precision: 19, scale: 4),
                        CaseId = c.Int(),
                        DaysTillReminder = c.Byte(nullable: false),
                        ReminderMode = c.String(maxLength: 16),
                        InfoModificationMode = c.String(maxLength: 16),
                        LockKey = c.String(maxLength: 50),
                        LockTimestamp = c.Int(),
                        InteractiveConfigurationId = c.Int(),
                        UseSessionlessInteractiveMode = c.Boolean(),
                        DisableInsuredPartyAndInjuredPartyModificationInWebsite = c.Boolean(),
                        DisableClaimOnlyViewForFullSettlementOfferByInsurance = c.Boolean(),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.CaseTemplate", t => t.CaseTemplateId, cascadeDelete: true)
                .Index(t => t.CaseTemplateId);
            
            CreateTable(
                "dbo.CaseTemplateChapterTeam",
                c => new
                    {
                        CaseTemplateChapterId = c.Int(nullable: false),
                        TeamId = c.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.CaseTemplateChapterId, t.TeamId });
            
            CreateTable(
                "dbo.SolutionInjuredPartyAssociation",
                c => new
                    {
                        Id = c.Int(nullable: false),
                        InjuredPartyId = c.Int(nullable: false),
                        SolutionId = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.InjuredParty", t => t.InjuredPartyId, cascadeDelete: true)
                .ForeignKey("dbo.Solution", t => t.SolutionId, cascadeDelete: true)
                .Index(t => t.InjuredPartyId)
                .Index(t => t.SolutionId);
            
            CreateTable(
                "dbo.CaseTemplateChapterRegulationVolume",
                c => new
                    {
                        Id = c.Int(nullable: false),
                        RegulationVolumeId = c.Int(nullable: false),
                        CaseTemplateChapterId = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.RegulationVolume", t => t.RegulationVolumeId, cascadeDelete: true)
                .ForeignKey("dbo.CaseTemplateChapter", t => t.CaseTemplateChapterId, cascadeDelete: true)
                .Index(t => t.RegulationVolumeId)
                .Index(t => t.CaseTemplateChapterId);
            
            CreateTable(
                "dbo.ChapterCompletionState",
                c => new
                    {
                        Id = c.Int(nullable: false),
                        ChapterId = c.Int(nullable: false),
                        Label = c.String(),
                        CompletionState = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.CaseTemplateChapter", t => t.ChapterId, cascadeDelete: true)
                .Index(t => t.ChapterId);
            
            CreateTable(
                "dbo.InteractivePage",
                c => new
                    {
                        Id = c.Int(nullable: false),
                        Description = c.String(nullable: false, maxLength: 100),
                        ChapterId = c.Int(nullable: false),
                        Comment = c.String(nullable: false, maxLength: 200),
                        State = c.Int(),
                        ApprovalDate = c.DateTime(),
                        ClosingDate = c.DateTime(),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.InteractiveChapterBase", t => t.ChapterId, cascadeDelete: true)
                .Index(t => t.ChapterId);
            
            CreateTable(
                "dbo.CaseTemplatePage",
                c => new
                    {
                        Id = c.Int(nullable: false),
                        PageBlob = c.Binary(nullable: false),
                    })
                .PrimaryKey(t => t.Id);
            
            CreateTable(
                "dbo.Solution",
                c => new
                    {
                        Id = c.Int(nullable: false),
                        CaseTemplateId = c.Int(nullable: false),
                        WithoutCoinsurance = c.Boolean(nullable: false),
                        UseInCalculation = c.Boolean(nullable: false),
                        ModifiedBy = c.String(maxLength: 100),
                        ApprovalLevel = c.Int(),
                        LastModified = c.Int(),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.CaseTemplate", t => t.CaseTemplateId, cascadeDelete: true)
                .Index(t => t.CaseTemplateId);
            
            CreateTable(
                "dbo.Page",
                c => new
                    {
                        Id = c.Int(nullable: false),
                        ChapterId = c.Int(nullable: false),
                        Description = c.String(nullable: false),
                        Comment = c.String(),
                        State = c.Int(),
                        Data = c.Binary(nullable: false),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.Chapter", t => t.ChapterId, cascadeDelete: true)
                .Index(t => t.ChapterId);
            
            CreateTable(
                "dbo.ChapterCompletionStateItem",
                c => new
                    {
                        Id = c.Int(nullable: false),
                        ChapterId = c.Int(nullable: false),
                        ErrorCode = c.Int(nullable: false),
                        ErrorText = c.String(),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.CaseTemplateChapter", t => t.ChapterId, cascadeDelete: true)
                .Index(t => t.ChapterId);
            
            CreateTable(
                "dbo.CaseTemplate",
                c => new
                    {
                        Id = c.Int(nullable: false),
                        CaseNumber = c.String(nullable: false, maxLength: 100),
                        ApprovalLevel = c.Int(),
                        IntakeDate = c.DateTime(),
                        ClosingDate = c.DateTime(),
                    })
                .PrimaryKey(t => t.Id);
            
            CreateTable(
                "dbo.CaseTemplateTextModule",
                c => new
                    {
                        Id = c.Int(nullable: false),
                        Text = c.String(nullable: false),
                    })
                .PrimaryKey(t => t.Id);
            AddColumn("dbo.CaseComment", "SubscriptionState", c => c.String());
            AddColumn("dbo.CaseComment", "ReadbyAddressee", c => c.Boolean(nullable: false));
            AddColumn("dbo.CaseComment", "CommentMailAggregationCode", c => c.Int(nullable: false));
            AddColumn("dbo.Chapter", "PageBlob", c => c.Binary(nullable: false));
            AddColumn("dbo.Chapter", "BalancePaymentRangePercentage", c => c.Int(nullable: false));
            AddColumn("dbo.Chapter", "DaysTillReminder", c => c.Byte(nullable: false));
            AddColumn("dbo.Chapter", "ReminderMode", c => c.String(maxLength: 16));
            AddColumn("dbo.Chapter", "InfoModificationMode", c => c.String(maxLength: 16));
            AddColumn("dbo.Chapter", "LockKey", c => c.String(maxLength: 50));
            AddColumn("dbo.Chapter", "LockTimestamp", c => c.Int(nullable: false));
            AddColumn("dbo.Chapter", "NumberingSchemeId", c => c.Int(nullable: false));
            AddColumn("dbo.Chapter", "LastModified", c => c.Int(nullable: false));
            AddColumn("dbo.Chapter", "ModifiedBy", c => c.Int(nullable: false));
            AddColumn("dbo.Chapter", "NumberingSchemePrefix", c => c.String(maxLength: 16));
            AddColumn("dbo.Chapter", "NumberingSchemeSuffix", c => c.String(maxLength: 16));
            AddColumn("dbo.Chapter", "CaseNumber", c => c.String(maxLength: 50));
            AddColumn("dbo.Chapter", "FirstPaymentAccountId", c => c.Int(nullable: false));
            AddColumn("dbo.Chapter", "SnapshotOfCaseState", c => c.Int(nullable: false));
            AddColumn("dbo.Chapter", "UseSessionlessInteractiveMode", c => c.Boolean(nullable: false));
            AddColumn("dbo.Chapter", "DisableInsuredPartyAndInjuredPartyModificationInWebsite", c => c.Boolean(nullable: false));
            AddColumn("dbo.Chapter", "DisableClaimOnlyViewForFullSettlementOfferByInsurance", c => c.Boolean(nullable: false));
            AddColumn("dbo.DiaryNote", "PinCode", c => c.String(maxLength: 100));
        }
        
        public override void Down()
        {
            DropForeignKey("dbo.Solution", "CaseTemplateId", "dbo.CaseTemplate");
            DropForeignKey("dbo.SolutionInjuredPartyAssociation", "SolutionId", "dbo.Solution");
            DropForeignKey("dbo.SolutionInjuredPartyAssociation", "InjuredPartyId", "dbo.InjuredParty");
            DropForeignKey("dbo.InteractivePage", "ChapterId", "dbo.InteractiveChapterBase");
            DropForeignKey("dbo.CaseTemplateChapterRegulationVolume", "CaseTemplateChapterId", "dbo.CaseTemplateChapter");
            DropForeignKey("dbo.ChapterCompletionStateItem", "ChapterId", "dbo.CaseTemplateChapter");
            DropForeignKey("dbo.ChapterCompletionState", "ChapterId", "dbo.CaseTemplateChapter");
            DropForeignKey("dbo.CaseTemplateChapter", "CaseTemplateId", "dbo.CaseTemplate");
            DropForeignKey("dbo.CaseTemplateChapterRegulationVolume", "RegulationVolumeId", "dbo.RegulationVolume");
            DropForeignKey("dbo.Page", "ChapterId", "dbo.Chapter");
            DropIndex("dbo.SolutionInjuredPartyAssociation", new[] { "SolutionId" });
            DropIndex("dbo.SolutionInjuredPartyAssociation", new[] { "InjuredPartyId" });
            DropIndex("dbo.Solution", new[] { "CaseTemplateId" });
            DropIndex("dbo.InteractivePage", new[] { "ChapterId" });
            DropIndex("dbo.ChapterCompletionStateItem", new[] { "ChapterId" });
            DropIndex("dbo.ChapterCompletionState", new[] { "ChapterId" });
            DropIndex("dbo.Page", new[] { "ChapterId" });
            DropIndex("dbo.CaseTemplateChapterRegulationVolume", new[] { "CaseTemplateChapterId" });
            DropIndex("dbo.CaseTemplateChapterRegulationVolume", new[] { "RegulationVolumeId" });
            DropIndex("dbo.CaseTemplateChapter", new[] { "CaseTemplateId" });
            DropColumn("dbo.DiaryNote", "PinCode");
            DropColumn("dbo.Chapter", "DisableClaimOnlyViewForFullSettlementOfferByInsurance");
            DropColumn("dbo.Chapter", "DisableInsuredPartyAndInjuredPartyModificationInWebsite");
            DropColumn("dbo.Chapter", "UseSessionlessInteractiveMode");
            DropColumn("dbo.Chapter", "SnapshotOfCaseState");
            DropColumn("dbo.Chapter", "FirstPaymentAccountId");
            DropColumn("dbo.Chapter", "CaseNumber");
            DropColumn("dbo.Chapter", "NumberingSchemeSuffix");
            DropColumn("dbo.Chapter", "NumberingSchemePrefix");
            DropColumn("dbo.Chapter", "ModifiedBy");
            DropColumn("dbo.Chapter", "LastModified");
            DropColumn("dbo.Chapter", "NumberingSchemeId");
            DropColumn("dbo.Chapter", "LockTimestamp");
            DropColumn("dbo.Chapter", "LockKey");
            DropColumn("dbo.Chapter", "InfoModificationMode");
            DropColumn("dbo.Chapter", "ReminderMode");
            DropColumn("dbo.Chapter", "DaysTillReminder");
            DropColumn("dbo.Chapter", "BalancePaymentRangePercentage");
            DropColumn("dbo.Chapter", "PageBlob");
            DropColumn("dbo.CaseComment", "CommentMailAggregationCode");
            DropColumn("dbo.CaseComment", "ReadbyAddressee");
            DropColumn("dbo.CaseComment", "SubscriptionState");
            DropTable("dbo.CaseTemplateTextModule");
            DropTable("dbo.SolutionInjuredPartyAssociation");
            DropTable("dbo.Solution");
            DropTable("dbo.InteractivePage");
            DropTable("dbo.ChapterCompletionStateItem");
            DropTable("dbo.ChapterCompletionState");
            DropTable("dbo.Page");
            DropTable("dbo.CaseTemplateChapterRegulationVolume");
            DropTable("dbo.CaseTemplatePage");
            DropTable("dbo.CaseTemplateChapterTeam");
            DropTable("dbo.CaseTemplateChapter");
            DropTable("dbo.CaseTemplate");
        }
    }
}
