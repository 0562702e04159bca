namespace FendeVan.Core.Migrations.Common
{
    using System;
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    
    [GeneratedCode("EntityFramework.Migrations", "6.1.0-30225")]
    public sealed partial class ElteVikMigrationCommon200 : DbMigration, IMigrationMetadata
    {
        public override void Up()
        {
            CreateTable(
                "dbo.tblAgentDelegate",
                c => new
                    {
                        AgentId = c.Int(nullable: false),
                        DelegateId = c.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.AgentId, t.DelegateId })
                .ForeignKey("dbo.tblAgent", t => t.AgentId)
                .ForeignKey("dbo.tblAgent", t => t.DelegateId)
                .Index(t => t.AgentId)
                .Index(t => t.DelegateId);
            
            CreateTable(
                "dbo.tblAgent",
                c => new
                    {
                        AgentId = c.Int(nullable: false, identity: true),
                        Username = c.String(nullable: false, maxLength: 50),
                        Password = c.String(maxLength: 200),
                        Name = c.String(maxLength: 200),
                        Signature = c.String(maxLength: 300),
                        Email = c.String(maxLength: 200),
                        Disabled = c.Boolean(),
                    })
                .PrimaryKey(t => t.AgentId);
            
            CreateTable(
                "dbo.tblAgentRole",
                c => new
                    {
                        AgentId = c.Int(nullable: false),
                        RoleId = c.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.AgentId, t.RoleId })
                .ForeignKey("dbo.tblAgent", t => t.AgentId)
                .ForeignKey("dbo.tblRole", t => t.RoleId)
                .Index(t => t.AgentId)
                .Index(t => t.RoleId);
            
            CreateTable(
                "dbo.tblRole",
                c => new
                    {
                        RoleId = c.Int(nullable: false, identity: true),
                        Name = c.String(nullable: false),
                    })
                .PrimaryKey(t => t.RoleId);
            
            CreateTable(
                "dbo.tblRolePermission",
                c => new
                    {
                        RoleId = c.Int(nullable: false),
                        PermissionId = c.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.RoleId, t.PermissionId })
                .ForeignKey("dbo.tblPermission", t => t.PermissionId)
                .ForeignKey("dbo.tblRole", t => t.RoleId)
                .Index(t => t.RoleId)
                .Index(t => t.PermissionId);
            
            CreateTable(
                "dbo.tblPermission",
                c => new
                    {
                        PermissionId = c.Int(nullable: false, identity: true),
                        Name = c.String(nullable: false),
                        Description = c.String(),
                        PermissionCategoryId = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.PermissionId)
                .ForeignKey("dbo.tblPermissionCategory", t => t.PermissionCategoryId)
                .Index(t => t.PermissionCategoryId);
            
            CreateTable(
                "dbo.tblPermissionCategory",
                c => new
                    {
                        PermissionCategoryId = c.Int(nullable: false, identity: true),
                        Name = c.String(nullable: false),
                    })
                .PrimaryKey(t => t.PermissionCategoryId);
            
            CreateTable(
                "dbo.tblProductPermission",
                c => new
                    {
                        PermissionId = c.Int(nullable: false),
                        ProductId = c.String(nullable: false),
                        PermissionKey = c.String(nullable: false),
                        Value = c.String(),
                        CustomPermissionCategoryId = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.PermissionId)
                .ForeignKey("dbo.tblPermission", t => t.PermissionId)
                .Index(t => t.PermissionId);
            
            CreateTable(
                "dbo.tblCaseAuthority",
                c => new
                    {
                        CaseId = c.Int(nullable: false),
                        AgentId = c.Int(nullable: false),
                        AuthorityStart = c.DateTime(nullable: false),
                        AuthorityEnd = c.DateTime(nullable: false),
                        ApplicationId = c.String(maxLength: 100),
                        AuthToken = c.String(maxLength: 250),
                    })
                .PrimaryKey(t => t.CaseId)
                .ForeignKey("Common.tblCase", t => t.CaseId)
                .ForeignKey("dbo.tblAgent", t => t.AgentId)
                .Index(t => t.CaseId)
                .Index(t => t.AgentId);
            
            CreateTable(
                "Common.tblCase",
                c => new
                    {
                        CaseId = c.Int(nullable: false, identity: true),
                        BusinessCardId = c.Int(nullable: false),
                        AgentId = c.Int(nullable: false),
                        CaseNum = c.String(maxLength: 50),
                        ApplicationNum = c.String(maxLength: 255),
                        PolicyOwnerTypeId = c.Int(nullable: false),
                        ForeignPartyTypeId = c.Int(),
                        FinancialPartyTypeId = c.Int(),
                        Submitted = c.DateTime(),
                        Received = c.DateTime(nullable: false),
                        LastModified = c.DateTime(nullable: false),
                    })
                .PrimaryKey(t => t.CaseId)
                .ForeignKey("dbo.tblBusinessCard", t => t.BusinessCardId)
                .ForeignKey("dbo.tblAgent", t => t.AgentId)
                .Index(t => t.AgentId)
                .Index(t => t.BusinessCardId);
            
            CreateTable(
                "dbo.tblBusinessCard",
                c => new
                    {
                        BusinessCardId = c.Int(nullable: false, identity: true),
                        AgentId = c.Int(nullable: false),
                        ModalPremiumField = c.String(nullable: false, maxLength: 200),
                        ModalFactorField = c.String(nullable: false, maxLength: 200),
                        ModalCountField = c.String(maxLength: 300),
                        ModeField = c.String(maxLength: 300),
                        PlanField = c.String(maxLength: 30),
                        TargetField = c.String(maxLength: 7),
                        ContractDateField = c.String(maxLength: 30),
                        CurrencyField = c.String(maxLength: 30),
                        State = c.String(maxLength: 200),
                        HidePlan = c.Boolean(nullable: false),
                    })
                .PrimaryKey(t => t.BusinessCardId)
                .ForeignKey("dbo.tblAgent", t => t.AgentId)
                .Index(t => t.AgentId);
            
            CreateTable(
                "Common.tblCaseStatusHistory",
                c => new
                    {
                        CaseStatusHistoryId = c.Int(nullable: false, identity: true),
                        CaseId = c.Int(nullable: false),
                        Occurred = c.DateTime(nullable: false),
                        CaseStatusTypeId = c.Int(nullable: false),
                        AgentId = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.CaseStatusHistoryId)
                .ForeignKey("Common.tblCase", t => t.CaseId)
                .Index(t => t.CaseId);
            
            CreateTable(
                "Common.tblPolicy",
                c => new
                    {
                        PolicyId = c.Int(nullable: false, identity: true),
                        CaseId = c.Int(nullable: false),
                        IsSubmitted = c.Boolean(nullable: false),
                        Language = c.String(nullable: false, maxLength: 50),
                        Salutation = c.String(maxLength: 20),
                        Mode = c.Int(),
                        Modal_Count = c.Int(),
                        HidePlan = c.Boolean(nullable: false),
                        Requested = c.DateTime(),
                        IsArchived = c.Boolean(nullable: false),
                        Modal_Factor = c.Decimal(nullable: false, precision: 18, scale: 2),
                        Totals_Premiums = c.Int(nullable: false),
                        Delivery_Method = c.Int(),
                        PrintedOutput = c.Boolean(nullable: false),
                    })
                .PrimaryKey(t => t.PolicyId)
                .ForeignKey("Common.tblCase", t => t.CaseId)
                .Index(t => t.CaseId);
            
            CreateTable(
                "Common.tblBinaryDocumentDef",
                c => new
                    {
                        DocumentId = c.Int(nullable: false, identity: true),
                        DocumentTitle = c.String(nullable: false, maxLength: 100),
                        PolicyId = c.Int(nullable: false),
                        IssueId = c.String(nullable: false, maxLength: 200),
                        IssueVersionId = c.Int(),
                        Requested = c.DateTime(),
                        Modified = c.DateTime(),
                    })
                .PrimaryKey(t => t.DocumentId)
                .ForeignKey("Common.tblPolicy", t => t.PolicyId)
                .Index(t => t.PolicyId);
            
            CreateTable(
                "Common.tblBinaryDocumentData",
                c => new
                    {
                        DocumentId = c.Int(nullable: false),
                        Data = c.Binary(nullable: false),
                    })
                .PrimaryKey(t => t.DocumentId)
                .ForeignKey("Common.tblBinaryDocumentDef", t => t.DocumentId)
                .Index(t => t.DocumentId);
            
            CreateTable(
                "Common.tblCoverage",
                c => new
                    {
                        CoverageId = c.Int(nullable: false, identity: true),
                        ParentCoverageId = c.Int(),
                        PolicyId = c.Int(nullable: false),
                        DefinitionId = c.Int(nullable: false),
                        ChangeId = c.Int(nullable: false),
                        Plan = c.String(maxLength: 50),
                        UnitCount = c.Int(),
                        VersionId = c.Int(),
                        CoverageStatusTypeId = c.Int(nullable: false),
                        RiderAmountField = c.Boolean(nullable: false),
                        UnitCountField = c.Boolean(nullable: false),
                        UnitCountEdtnFactor = c.Int(),
                        PolicyEventTypeId = c.Int(),
                    })
                .PrimaryKey(t => t.CoverageId)
                .ForeignKey("Common.tblCoverage", t => t.ParentCoverageId)
                .ForeignKey("Common.tblPolicy", t => t.PolicyId)
                .Index(t => t.ParentCoverageId)
                .Index(t => t.PolicyId);
            
            CreateTable(
                "Common.tblCaseTransaction",
                c => new
                    {
                        CaseTransactionId = c.Int(nullable: false, identity: true),
                        CoverageId = c.Int(nullable: false),
                        TransactionTypeId = c.Int(nullable: false),
                        TransactionMode = c.Byte(),
                        StartYear = c.Int(),
                        Amount = c.Decimal(precision: 19, scale: 4),
                        EndYear = c.Int(),
                        StartAge = c.Int(),
                        EndAge = c.Int(),
                        Duration = c.Int(),
                        Rate = c.Decimal(precision: 5, scale: 2),
                        MaximumAmount = c.Decimal(precision: 19, scale: 4),
                        Frequency = c.Byte(),
                        StartMonth = c.Int(),
                        EndMonth = c.Int(),
                        Timing = c.Byte(),
                    })
                .PrimaryKey(t => t.CaseTransactionId)
                .ForeignKey("Common.tblCoverage", t => t.CoverageId)
                .Index(t => t.CoverageId);
            
            CreateTable(
                "Common.tblInsuredCoverage",
                c => new
                    {
                        InsuredId = c.Int(nullable: false),
                        CoverageId = c.Int(nullable: false),
                        InsuredType = c.Byte(nullable: false),
                    })
                .PrimaryKey(t => new { t.InsuredId, t.CoverageId, t.InsuredType })
                .ForeignKey("Common.tblCoverage", t => t.CoverageId)
                .ForeignKey("Common.tblInsured", t => t.InsuredId)
                .Index(t => t.InsuredId)
                .Index(t => t.CoverageId);
            
            CreateTable(
                "Common.tblInsured",
                c => new
                    {
                        InsuredId = c.Int(nullable: false, identity: true),
                        PolicyId = c.Int(nullable: false),
                        Name = c.String(maxLength: 50),
                        Relationship = c.String(maxLength: 50),
                        Sex = c.String(maxLength: 1),
                        IsSmoker = c.Boolean(),
                        ChangedAge = c.Int(),
                        ChangedBirthdate = c.DateTime(),
                        ApplicantId = c.Int(),
                        Encumbered = c.Boolean(nullable: false),
                        IsPrimary = c.Boolean(nullable: false),
                        UnderwritingClassId = c.Int(),
                        TemporaryChargeAmount = c.Decimal(precision: 19, scale: 4),
                        PermanentChargeAmount = c.Decimal(precision: 19, scale: 4),
                        TemporaryChargeInterval = c.Int(),
                        Status = c.Byte(nullable: false),
                        MIB_CauseId = c.String(maxLength: 16),
                        MIB_ExtensionId = c.String(maxLength: 16),
                        State = c.String(maxLength: 50),
                        Rating = c.Int(),
                        Rated = c.Int(),
                        HideSmokerDetails = c.Boolean(),
                        HideDriverDetails = c.Boolean(),
                    })
                .PrimaryKey(t => t.InsuredId)
                .ForeignKey("Common.tblPolicy", t => t.PolicyId)
                .Index(t => t.PolicyId);
            
            CreateTable(
                "Common.tblReport",
                c => new
                    {
                        ReportId = c.Int(nullable: false, identity: true),
                        PolicyId = c.Int(nullable: false),
                        Interactive = c.Boolean(nullable: false),
                        Printed = c.Boolean(nullable: false),
                        Name = c.String(maxLength: 100),
                        Cleared = c.Int(),
                        State = c.Int(),
                    })
                .PrimaryKey(t => t.ReportId)
                .ForeignKey("Common.tblPolicy", t => t.PolicyId)
                .Index(t => t.PolicyId);
            
            CreateTable(
                "Common.tblReportFile",
                c => new
                    {
                        ReportFileId = c.Int(nullable: false, identity: true),
                        ReportId = c.Int(nullable: false),
                        Name = c.String(nullable: false),
                        Mime = c.String(),
                        Guaranteed = c.Int(),
                        File = c.Binary(nullable: false),
                    })
                .PrimaryKey(t => t.ReportFileId)
                .ForeignKey("Common.tblReport", t => t.ReportId)
                .Index(t => t.ReportId);
            
            CreateTable(
                "Common.tblReportReportOption",
                c => new
                    {
                        ReportReportOptionId = c.Int(nullable: false, identity: true),
                        ReportId = c.Int(nullable: false),
                        ReportOptionId = c.Int(nullable: false),
                        Value = c.String(),
                    })
                .PrimaryKey(t => t.ReportReportOptionId)
                .ForeignKey("Common.tblReport", t => t.ReportId)
                .ForeignKey("dbo.tblReportOption", t => t.ReportOptionId)
                .Index(t => t.ReportId)
                .Index(t => t.ReportOptionId);
            
            CreateTable(
                "dbo.tblReportOption",
                c => new
                    {
                        ReportOptionId = c.Int(nullable: false, identity: true),
                        Name = c.String(nullable: false),
                        ReportOptionGroupId = c.Int(nullable: false),
                        Required = c.Boolean(nullable: false),
                        Description = c.String(),
                        PositionIndex = c.Int(),
                        ReportOptionTypeId = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.ReportOptionId);
            
            CreateTable(
                "Common.tblXmlDocumentDef",
                c => new
                    {
                        DocumentId = c.Int(nullable: false, identity: true),
                        DocumentTitle = c.String(nullable: false, maxLength: 100),
                        PolicyId = c.Int(),
                        Created = c.DateTime(),
                        Modified = c.DateTime(),
                    })
                .PrimaryKey(t => t.DocumentId)
                .ForeignKey("Common.tblPolicy", t => t.PolicyId)
                .Index(t => t.PolicyId);
            
            CreateTable(
                "Common.tblXmlDocumentData",
                c => new
                    {
                        DocumentId = c.Int(nullable: false),
                        DocumentData = c.String(nullable: false),
                    })
                .PrimaryKey(t => t.DocumentId)
                .ForeignKey("Common.tblXmlDocumentDef", t => t.DocumentId)
                .Index(t => t.DocumentId);
            
            CreateTable(
                "dbo.tblDesktopToken",
                c => new
                    {
                        DesktopTokenId = c.Int(nullable: false, identity: true),
                        UserId = c.String(nullable: false),
                        Token = c.String(nullable: false),
                        Created = c.DateTime(nullable: false),
                        Expires = c.DateTime(nullable: false),
                        DesktopSessionId = c.String(nullable: false),
                    })
                .PrimaryKey(t => t.DesktopTokenId);
            
            CreateTable(
                "ProductSelector.LinkRole",
                c => new
                    {
                        LinkId = c.Int(nullable: false),
                        RoleId = c.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.LinkId, t.RoleId })
                .ForeignKey("ProductSelector.Link", t => t.LinkId)
                .ForeignKey("dbo.tblRole", t => t.RoleId)
                .Index(t => t.LinkId)
                .Index(t => t.RoleId);
            
            CreateTable(
                "ProductSelector.Link",
                c => new
                    {
                        LinkId = c.Int(nullable: false, identity: true),
                        Name = c.String(nullable: false),
                        SectionId = c.Int(nullable: false),
                        Type = c.String(nullable: false),
                        Location = c.String(nullable: false),
                    })
                .PrimaryKey(t => t.LinkId)
                .ForeignKey("ProductSelector.Section", t => t.SectionId)
                .Index(t => t.SectionId);
            
            CreateTable(
                "ProductSelector.Section",
                c => new
                    {
                        SectionId = c.Int(nullable: false, identity: true),
                        Name = c.String(nullable: false),
                        ParentSectionId = c.Int(nullable: false),
                        Index = c.Int(),
                    })
                .PrimaryKey(t => t.SectionId)
                .ForeignKey("ProductSelector.Section", t => t.ParentSectionId)
                .Index(t => t.ParentSectionId);
            
            CreateTable(
                "ProductSelector.SectionLabel",
                c => new
                    {
                        SectionLabelId = c.Int(nullable: false, identity: true),
                        SectionId = c.Int(nullable: false),
                        Type = c.String(),
                        Path = c.String(nullable: false),
                    })
                .PrimaryKey(t => t.SectionLabelId)
                .ForeignKey("ProductSelector.Section", t => t.SectionId)
                .Index(t => t.SectionId);
            
            CreateTable(
                "ProductSelector.SectionRole",
                c => new
                    {
                        SectionId = c.Int(nullable: false),
                        RoleId = c.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.SectionId, t.RoleId })
                .ForeignKey("dbo.tblRole", t => t.RoleId)
                .ForeignKey("ProductSelector.Section", t => t.SectionId)
                .Index(t => t.SectionId)
                .Index(t => t.RoleId);
            
            CreateTable(
                "dbo.tblUnderwritingRequirementCondition",
                c => new
                    {
                        UnderwritingRequirementConditionId = c.Int(nullable: false, identity: true),
                        PolicyId = c.Int(),
                        CoverageId = c.Int(),
                        InsuredId = c.Int(),
                        AgentId = c.Int(),
                        Name = c.String(nullable: false),
                        IsWaived = c.Boolean(),
                    })
                .PrimaryKey(t => t.UnderwritingRequirementConditionId);
            
            CreateTable(
                "dbo.tblUnderwritingRequirement",
                c => new
                    {
                        UnderwritingRequirementConditionId = c.Int(nullable: false),
                        Name = c.String(nullable: false, maxLength: 128),
                    })
                .PrimaryKey(t => new { t.UnderwritingRequirementConditionId, t.Name })
                .ForeignKey("dbo.tblUnderwritingRequirementCondition", t => t.UnderwritingRequirementConditionId)
                .Index(t => t.UnderwritingRequirementConditionId);
            
            CreateTable(
                "dbo.tblUsageMetric",
                c => new
                    {
                        UsageMetricId = c.Int(nullable: false, identity: true),
                        PolicyId = c.Int(),
                        CoverageId = c.Int(),
                        InsuredId = c.Int(),
                        Field = c.String(maxLength: 100),
                        Context = c.String(maxLength: 100),
                        Method = c.String(maxLength: 100),
                        AgentRef = c.String(maxLength: 200),
                        CaseRef = c.String(maxLength: 100),
                        SessionId = c.Int(nullable: false),
                        AppId = c.String(),
                        VisitorId = c.String(),
                        Occurred = c.DateTime(nullable: false),
                    })
                .PrimaryKey(t => t.UsageMetricId);
            
            CreateTable(
                "dbo.tblUserAdmin",
                c => new
                    {
                        UserId = c.Int(nullable: false, identity: true),
                        Email = c.String(nullable: false),
                        Password = c.String(nullable: false),
                        Permissions = c.String(),
                        Deleted = c.Boolean(nullable: false),
                        IsPasswordOneTimeUse = c.Boolean(nullable: false),
                        FailedLoginCount = c.Int(nullable: false),
                        LastLogin = c.DateTime(),
                        Updated = c.DateTime(nullable: false),
                    })
                .PrimaryKey(t => t.UserId);
            
        }
    }
}
