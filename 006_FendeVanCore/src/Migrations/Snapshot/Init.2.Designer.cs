namespace FendeVan.Core.Migrations.Snapshot
{
    using System;
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    public sealed partial class Init : DbMigration, IMigrationMetadata
    {
        private sealed partial class ColumnSets
        {
            internal object SubModuleColumns(System.Data.Entity.Migrations.Builders.ColumnBuilder c)
            {
                return 
    new
    {
        SubModuleId = c.Int(nullable: false),
        SubModuleCode = c.String(),
        ModuleId = c.Int(),
        AuditActionStateId = c.Int(nullable: false),
        AuditActionProcessId = c.Int(nullable: false),
        AuditWorkFlowId = c.Int(nullable: false),
        Index = c.Decimal(precision: 18, scale: 2),
        SmsNotificationTemplateId = c.Int(nullable: false),
        AuditRuleId = c.Int(),
        EmailNotificationTemplateId = c.Int(),
        SubModuleViewId = c.Int(nullable: false),
        AllowQueryAudit = c.Boolean(nullable: false),
        UUID = c.Guid(),
    }
                ;
            }

            internal object TemplateViewColumns(System.Data.Entity.Migrations.Builders.ColumnBuilder c)
            {
                return 
    new
    {
        TemplateViewId = c.Int(nullable: false),
        TemplateId = c.Int(nullable: false),
        ViewId = c.Int(nullable: false),
    }
                ;
            }

            internal object ScreeningListMatchResultResponseCodeColumns(System.Data.Entity.Migrations.Builders.ColumnBuilder c)
            {
                return 
    new
    {
        ScreeningListMatchResultResponseCodeId = c.Int(nullable: false),
        ScreeningListMatchResultTypeId = c.Int(nullable: false),
        ResponseValueId = c.Int(nullable: false),
    }
                ;
            }

            internal object ScreeningListUploadContentEntityColumns(System.Data.Entity.Migrations.Builders.ColumnBuilder c)
            {
                return 
    new
    {
        ScreeningListUploadContentEntityId = c.Int(nullable: false),
        ScreeningListUploadContentId = c.Int(),
        ScreeningListUploadId = c.Int(),
        EntityId = c.Int(),
    }
                ;
            }

            internal object ScreeningListUploadContentColumns(System.Data.Entity.Migrations.Builders.ColumnBuilder c)
            {
                return 
    new
    {
        ScreeningListUploadContentId = c.Int(nullable: false),
        ScreeningListUploadId = c.Int(),
        ScreeningListUploadStagingContentId = c.Int(nullable: false),
        ScreeningListDataTypeId = c.Int(nullable: false),
        EntityTypeId = c.Int(nullable: false),
        NaturalKey = c.String(maxLength: 50),
        TitleId = c.Int(),
        GenderId = c.Int(),
        CountryId = c.Int(nullable: false),
        IsCompany = c.Boolean(nullable: false),
        IsMatched = c.Boolean(nullable: false),
        DepartmentId = c.Int(),
        MaritalStatusId = c.Int(),
        OccupationId = c.Int(),
        EmploymentStatusId = c.Int(),
        IdentificationTypeId = c.Int(),
        NationalityId = c.Int(),
        Details = c.String(),
        UUID = c.Guid(),
        CreatedByUserId = c.Int(),
        ModifiedByUserId = c.Int(),
    }
                ;
            }

            internal object ScreeningListUploadRiskRatingColumns(System.Data.Entity.Migrations.Builders.ColumnBuilder c)
            {
                return 
    new
    {
        ScreeningListUploadRiskRatingId = c.Int(nullable: false),
        ClusterId = c.Int(nullable: false),
        ScreeningListUploadTypeId = c.Int(nullable: false),
        Index = c.Decimal(precision: 18, scale: 2),
        Score = c.Decimal(precision: 18, scale: 2),
        IsDefault = c.Boolean(nullable: false),
        ColorTypeId = c.Int(),
        RiskRatingTypeId = c.Int(),
    }
                ;
            }

            internal object ScreeningListWatchListStatusColumns(System.Data.Entity.Migrations.Builders.ColumnBuilder c)
            {
                return 
    new
    {
        ScreeningListWatchListStatusId = c.Int(nullable: false),
        ScreeningListTypeId = c.Int(nullable: false),
        WatchListStatusId = c.Byte(nullable: false),
    }
                ;
            }

            internal object SequenceNumberCaseColumns(System.Data.Entity.Migrations.Builders.ColumnBuilder c)
            {
                return 
    new
    {
        SequenceNumberCaseId = c.Int(nullable: false),
        ScreeningListUploadContentEntityId = c.Int(nullable: false),
        CaseId = c.Int(nullable: false),
        GroupFlowId = c.Int(),
        Resolved = c.Boolean(nullable: false),
        Closed = c.Boolean(nullable: false),
        ClosingRemarksUserId = c.Int(),
        RiskScore = c.Decimal(precision: 19, scale: 4),
        PotentialMatchScore = c.Decimal(precision: 19, scale: 4),
        UserId = c.Int(),
        NextStepTypeId = c.Int(),
        DecisionTypeId = c.Byte(nullable: false),
        IsFalsePositive = c.Boolean(),
        IsTruePositive = c.Boolean(),
        IsEscalated = c.Boolean(),
        UUID = c.Guid(),
    }
                ;
            }

            internal object ResponseColumns(System.Data.Entity.Migrations.Builders.ColumnBuilder c)
            {
                return 
    new
    {
        ResponseId = c.Int(nullable: false),
        ResponseValueId = c.Int(nullable: false),
    }
                ;
            }

            internal object ScreeningListMatchResultResponseValueColumns(System.Data.Entity.Migrations.Builders.ColumnBuilder c)
            {
                return 
    new
    {
        ScreeningListMatchResultResponseValueId = c.Int(nullable: false),
        ScreeningListMatchResultTypeId = c.Int(nullable: false),
        ResponseValueId = c.Byte(nullable: false),
    }
                ;
            }
        }
    }
}
