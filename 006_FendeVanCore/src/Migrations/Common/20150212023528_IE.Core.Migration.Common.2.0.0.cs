namespace FendeVan.Core.Migrations.Common
{
    using System;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("EntityFramework.Migrations", "6.1.0-30225")]
    public sealed partial class ElteVikMigrationCommon200 : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(ElteVikMigrationCommon200));
        
        string IMigrationMetadata.Id
        {
            get { return "201502120235283_IE.Core.Migration.Common.2.0.0"; }
        }
        
        string IMigrationMetadata.Source
        {
            get { return null; }
        }
        
        string IMigrationMetadata.Target
        {
            get { return Resources.GetString("Target"); }
        }
        
        public override void Up()
        {
            CreateTable(
                "dbo.tblAgent",
                c => new
                    {
                        AgentId = c.Int(nullable: false, identity: true),
                        LoginId = c.String(nullable: false, maxLength: 50),
                        FirstName = c.String(maxLength: 200),
                        LastName = c.String(maxLength: 200),
                        Email = c.String(maxLength: 300),
                        Title = c.String(maxLength: 200),
                        IsActive = c.Boolean(),
                        // Set by Init's UpdateIsGuestDefaultValueAgent.sql.
                        IsGuest = c.Boolean(),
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
                .ForeignKey("dbo.tblAgent", t => t.AgentId, cascadeDelete: true)
                .ForeignKey("dbo.tblRole", t => t.RoleId, cascadeDelete: true)
                .Index(t => t.AgentId)
                .Index(t => t.RoleId);
            
            CreateTable(
                "dbo.tblProductPermission",
                c => new
                    {
                        ProductPermissionId = c.Int(nullable: false, identity: true),
                        ProductPermissionName = c.String(nullable: false, maxLength: 100),
                        Product = c.Int(nullable: false),
                        PermissionId = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.ProductPermissionId)
                .ForeignKey("dbo.tblPermission", t => t.PermissionId, cascadeDelete: true)
                .Index(t => t.PermissionId);
            
            CreateTable(
                "dbo.tblPermission",
                c => new
                    {
                        PermissionId = c.Int(nullable: false, identity: true),
                        PermissionCategoryId = c.Int(nullable: false),
                        Name = c.String(),
                        Title = c.String(),
                        Description = c.String(),
                    })
                .PrimaryKey(t => t.PermissionId)
                .ForeignKey("dbo.tblPermissionCategory", t => t.PermissionCategoryId, cascadeDelete: true)
                .Index(t => t.PermissionCategoryId);
            
            CreateTable(
                "dbo.tblPermissionCategory",
                c => new
                    {
                        PermissionCategoryId = c.Int(nullable: false, identity: true),
                        Name = c.String(maxLength: 45),
                        ParentId = c.Int(),
                    })
                .PrimaryKey(t => t.PermissionCategoryId);
            
            CreateTable(
                "dbo.tblRolePermission",
                c => new
                    {
                        RolePermissionId = c.Int(nullable: false, identity: true),
                        RoleId = c.Int(nullable: false),
                        PermissionId = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.RolePermissionId)
                .ForeignKey("dbo.tblPermission", t => t.PermissionId, cascadeDelete: true)
                .ForeignKey("dbo.tblRole", t => t.RoleId, cascadeDelete: true)
                .Index(t => t.RoleId)
                .Index(t => t.PermissionId);
            
            CreateTable(
                "dbo.tblRole",
                c => new
                    {
                        RoleId = c.Int(nullable: false, identity: true),
                        ParentId = c.Int(),
                        RoleName = c.String(nullable: false, maxLength: 100),
                        Description = c.String(maxLength: 450),
                        AutomaticRole = c.Boolean(),
                        Discriminator = c.String(nullable: false, maxLength: 128),
                    })
                .PrimaryKey(t => t.RoleId);
            
            CreateTable(
                "dbo.tblAgentDelegate",
                c => new
                    {
                        AgentId = c.Int(nullable: false),
                        DelegateId = c.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.AgentId, t.DelegateId })
                .ForeignKey("dbo.tblAgent", t => t.AgentId, cascadeDelete: true)
                .ForeignKey("dbo.tblAgent", t => t.DelegateId)
                .Index(t => t.AgentId)
                .Index(t => t.DelegateId);
            
            CreateTable(
                "Common.tblCase",
                c => new
                    {
                        CaseId = c.Int(nullable: false, identity: true),
                        CaseType = c.Int(nullable: false),
                        CaseStatus = c.Int(nullable: false),
                        AgentId = c.Int(nullable: false),
                        BusinessCardId = c.Int(),
                        ImportedCaseNo = c.String(maxLength: 30),
                        CaseName = c.String(maxLength: 50),
                        CaseServerId = c.Int(),
                    })
                .PrimaryKey(t => t.CaseId)
                .ForeignKey("dbo.tblAgent", t => t.AgentId)
                .ForeignKey("dbo.tblBusinessCard", t => t.BusinessCardId)
                .Index(t => t.AgentId)
                .Index(t => t.BusinessCardId);
            
            CreateTable(
                "dbo.tblCaseAuthority",
                c => new
                    {
                        CaseId = c.Int(nullable: false),
                        AgentId = c.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.CaseId, t.AgentId })
                .ForeignKey("dbo.tblAgent", t => t.AgentId)
                .ForeignKey("Common.tblCase", t => t.CaseId, cascadeDelete: true)
                .Index(t => t.AgentId)
                .Index(t => t.CaseId);
            
            CreateTable(
                "Common.tblPolicy",
                c => new
                    {
                        PolicyId = c.Int(nullable: false, identity: true),
                        PolicyNumber = c.String(nullable: false, maxLength: 50),
                        PolicyType = c.Int(nullable: false),
                        PolicyStatus = c.Int(nullable: false),
                        ContractDate = c.DateTime(),
                        ContractData = c.String(nullable: false),
                        OriginatingCaseId = c.Int(),
                        CaseId = c.Int(nullable: false),
                        Title = c.String(maxLength: 100),
                        Notes = c.String(maxLength: 300),
                        // Read by AddPolicyProductGroupCodeAndTypeToPolicyEntity's scripts.
                        PolicyProductCode = c.String(nullable: false, maxLength: 50),
                    })
                .PrimaryKey(t => t.PolicyId)
                .ForeignKey("Common.tblCase", t => t.CaseId, cascadeDelete: true)
                .Index(t => t.CaseId);
            
            CreateTable(
                "Common.tblXmlDocumentDef",
                c => new
                    {
                        DocumentId = c.Int(nullable: false, identity: true),
                        UtcModified = c.DateTime(nullable: false),
                        PolicyId = c.Int(nullable: false),
                        DocumentName = c.String(nullable: false, maxLength: 200),
                        ReportingName = c.String(maxLength: 200),
                        DocumentType = c.Int(nullable: false),
                        Notes = c.String(nullable: false),
                    })
                .PrimaryKey(t => t.DocumentId)
                .ForeignKey("Common.tblPolicy", t => t.PolicyId)
                .Index(t => t.PolicyId);
            
            CreateTable(
                "Common.tblXmlDocumentData",
                c => new
                    {
                        DocumentId = c.Int(nullable: false, identity: true),
                        Body = c.String(nullable: false),
                        RevisionId = c.Int(),
                        ParentRevisionId = c.Int(),
                        RevisionComments = c.String(),
                        UtcModified = c.DateTime(),
                    })
                .PrimaryKey(t => t.DocumentId)
                .ForeignKey("Common.tblXmlDocumentDef", t => t.DocumentId)
                .Index(t => t.DocumentId);
            
            CreateTable(
                "Common.tblReport",
                c => new
                    {
                        ReportId = c.Int(nullable: false, identity: true),
                        Name = c.String(nullable: false, maxLength: 50),
                        ReportType = c.Int(nullable: false),
                        Description = c.String(maxLength: 200),
                        ReportingServicesUri = c.String(maxLength: 2048),
                        PolicyId = c.Int(),
                        ProductType = c.Int(),
                    })
                .PrimaryKey(t => t.ReportId)
                .ForeignKey("Common.tblPolicy", t => t.PolicyId)
                .Index(t => t.PolicyId);
            
            CreateTable(
                "dbo.tblReportOption",
                c => new
                    {
                        ReportOptionId = c.Int(nullable: false, identity: true),
                        Name = c.String(nullable: false, maxLength: 50),
                    })
                .PrimaryKey(t => t.ReportOptionId);
            
            CreateTable(
                "Common.tblReportReportOption",
                c => new
                    {
                        ReportReportOptionId = c.Int(nullable: false, identity: true),
                        ReportOptionId = c.Int(nullable: false),
                        Value = c.String(nullable: false),
                        ReportId = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.ReportReportOptionId)
                .ForeignKey("dbo.tblReportOption", t => t.ReportOptionId, cascadeDelete: true)
                .ForeignKey("Common.tblReport", t => t.ReportId, cascadeDelete: true)
                .Index(t => t.ReportOptionId)
                .Index(t => t.ReportId);
            
            CreateTable(
                "Common.tblReportFile",
                c => new
                    {
                        ReportFileId = c.Int(nullable: false, identity: true),
                        FileName = c.String(maxLength: 50),
                        ContentType = c.String(nullable: false, maxLength: 50),
                        File = c.Binary(nullable: false),
                        ReportId = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.ReportFileId)
                .ForeignKey("Common.tblReport", t => t.ReportId, cascadeDelete: true)
                .Index(t => t.ReportId);
            
            CreateTable(
                "Common.tblCoverage",
                c => new
                    {
                        CoverageId = c.Int(nullable: false, identity: true),
                        ProductCoverageCode = c.Int(nullable: false),
                        Title = c.String(nullable: false, maxLength: 100),
                        CoverageNumber = c.String(maxLength: 15),
                        DomainOfInterest = c.Int(nullable: false),
                        PlanCode = c.String(maxLength: 25),
                        CoverageType = c.Int(nullable: false),
                        CoverageStatus = c.Int(nullable: false),
                        BenefitAmount = c.Decimal(precision: 18, scale: 2),
                        IssueDate = c.DateTime(),
                        CoverageData = c.String(nullable: false),
                        Notes = c.String(maxLength: 300),
                        ParentCoverageId = c.Int(),
                        PolicyId = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.CoverageId)
                .ForeignKey("Common.tblPolicy", t => t.PolicyId)
                .ForeignKey("Common.tblCoverage", t => t.ParentCoverageId)
                .Index(t => t.ParentCoverageId)
                .Index(t => t.PolicyId);
            
            CreateTable(
                "Common.tblInsured",
                c => new
                    {
                        InsuredId = c.Int(nullable: false, identity: true),
                        FirstName = c.String(maxLength: 50),
                        MiddleName = c.String(maxLength: 50),
                        LastName = c.String(maxLength: 50),
                        Suffix = c.String(maxLength: 10),
                        Code = c.String(maxLength: 100),
                        Gender = c.Int(nullable: false),
                        PhoneNumber = c.String(maxLength: 50),
                        PhoneType = c.Int(),
                        DateOfBirth = c.DateTime(),
                        SSN = c.String(maxLength: 11),
                        PolicyId = c.Int(nullable: false),
                        // Read by InsuredToParticipant, which moves them to tblParticipant.
                        HasDateOfBirth = c.Boolean(),
                        Age = c.Int(),
                        Prefix = c.String(maxLength: 10),
                        PrefixId = c.Int(),
                        SuffixId = c.Int(),
                        UwClass = c.Int(),
                        TobaccoUse = c.Boolean(nullable: false),
                        InsuredHasRating = c.Boolean(nullable: false),
                        PermTableRating = c.Int(),
                        PermFlatExtra = c.Decimal(precision: 18, scale: 2),
                        TempFlatExtra = c.Decimal(precision: 18, scale: 2),
                        TempFlatExtraDuration = c.Int(),
                        InsuredType = c.Short(nullable: false),
                        IsOwner = c.Boolean(),
                        IsJointOwner = c.Boolean(),
                    })
                .PrimaryKey(t => t.InsuredId)
                .ForeignKey("Common.tblPolicy", t => t.PolicyId, cascadeDelete: true)
                .Index(t => t.PolicyId);
            
            CreateTable(
                "Common.tblInsuredCoverage",
                c => new
                    {
                        InsuredCoverageId = c.Int(nullable: false, identity: true),
                        CoverageRoleType = c.Int(nullable: false),
                        OrderId = c.Int(),
                        PercentOfBenefits = c.Decimal(precision: 18, scale: 2, storeType: "money"),
                        CoverageId = c.Int(nullable: false),
                        InsuredId = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.InsuredCoverageId)
                .ForeignKey("Common.tblCoverage", t => t.CoverageId, cascadeDelete: true)
                .ForeignKey("Common.tblInsured", t => t.InsuredId, cascadeDelete: true)
                .Index(t => t.CoverageId)
                .Index(t => t.InsuredId);
            
            CreateTable(
                "Common.tblCaseTransaction",
                c => new
                    {
                        CaseTransactionId = c.Int(nullable: false, identity: true),
                        CoverageId = c.Int(nullable: false),
                        Code = c.String(nullable: false, maxLength: 50),
                        Description = c.String(maxLength: 100),
                        Query = c.String(nullable: false, maxLength: 300),
                        UtcQueried = c.DateTime(nullable: false),
                        Response = c.String(maxLength: 500),
                        UtcResponded = c.DateTime(),
                        Error = c.String(maxLength: 150),
                        Mode = c.Byte(),
                    })
                .PrimaryKey(t => t.CaseTransactionId)
                .ForeignKey("Common.tblCoverage", t => t.CoverageId, cascadeDelete: true)
                .Index(t => t.CoverageId);
            
            CreateTable(
                "Common.tblBinaryDocumentDef",
                c => new
                    {
                        DocumentId = c.Int(nullable: false, identity: true),
                        UtcModified = c.DateTime(nullable: false),
                        PolicyId = c.Int(nullable: false),
                        DocumentName = c.String(nullable: false, maxLength: 200),
                        ReportingName = c.String(maxLength: 200),
                        DocumentType = c.Int(nullable: false),
                        Notes = c.String(nullable: false),
                    })
                .PrimaryKey(t => t.DocumentId)
                .ForeignKey("Common.tblPolicy", t => t.PolicyId)
                .Index(t => t.PolicyId);
            
            CreateTable(
                "Common.tblBinaryDocumentData",
                c => new
                    {
                        DocumentId = c.Int(nullable: false, identity: true),
                        Body = c.Binary(nullable: false),
                        RevisionId = c.Int(),
                        ParentRevisionId = c.Int(),
                        RevisionComments = c.String(),
                        UtcModified = c.DateTime(),
                    })
                .PrimaryKey(t => t.DocumentId)
                .ForeignKey("Common.tblBinaryDocumentDef", t => t.DocumentId)
                .Index(t => t.DocumentId);
            
            CreateTable(
                "dbo.tblDesktopToken",
                c => new
                    {
                        DesktopTokenId = c.Int(nullable: false, identity: true),
                        AgentCode = c.String(nullable: false),
                        Hash = c.String(nullable: false),
                        ExpirationDateHardLimit = c.DateTime(nullable: false),
                        ExpirationDateSoftLimit = c.DateTime(nullable: false),
                        ExpirationDateHash = c.String(nullable: false),
                    })
                .PrimaryKey(t => t.DesktopTokenId);
            
            CreateTable(
                "Common.tblCaseStatusHistory",
                c => new
                    {
                        CaseStatusHistoryId = c.Int(nullable: false, identity: true),
                        OldCaseStatus = c.Int(nullable: false),
                        NewCaseStatus = c.Int(nullable: false),
                        UtcDtChanged = c.DateTime(nullable: false),
                        CaseId = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.CaseStatusHistoryId)
                .ForeignKey("Common.tblCase", t => t.CaseId)
                .Index(t => t.CaseId);
            
            CreateTable(
                "dbo.tblBusinessCard",
                c => new
                    {
                        BusinessCardId = c.Int(nullable: false, identity: true),
                        AgentId = c.Int(nullable: false),
                        CarrierCode = c.String(nullable: false),
                        ContractNumber = c.String(nullable: false),
                        ContractDate = c.DateTime(),
                        Body = c.String(nullable: false),
                        UtcModified = c.DateTime(nullable: false),
                        StateCode = c.String(),
                        Notes = c.String(),
                    })
                .PrimaryKey(t => t.BusinessCardId)
                .ForeignKey("dbo.tblAgent", t => t.AgentId)
                .Index(t => t.AgentId);
            
            CreateTable(
                "dbo.tblUnderwritingRequirementCondition",
                c => new
                    {
                        UnderwritingRequirementConditionId = c.Int(nullable: false, identity: true),
                        Source = c.String(),
                        Name = c.String(),
                        Title = c.String(),
                        Code = c.String(),
                        Type = c.String(),
                        DateReceived = c.String(),
                        Waived = c.String(),
                        Disposition = c.String(),
                        CreationDate = c.String(),
                        CommitDate = c.String(),
                        FulfilledDate = c.String(),
                        DispositionComments = c.String(),
                        DispositionInternalComments = c.String(),
                        DispositionCode = c.String(),
                        DispositionRequestComments = c.String(),
                        Comments = c.String(),
                        DateDissapositioned = c.String(),
                        DefaultLocator = c.String(),
                        Properties = c.String(),
                        Body = c.String(),
                    })
                .PrimaryKey(t => t.UnderwritingRequirementConditionId);
            
            CreateTable(
                "dbo.tblUnderwritingRequirement",
                c => new
                    {
                        UnderwritingRequirementId = c.Int(nullable: false, identity: true),
                        Source = c.String(maxLength: 256),
                        SourceInstanceId = c.String(),
                        PolicyNumber = c.String(maxLength: 30),
                        Name = c.String(maxLength: 256),
                        Title = c.String(),
                        Code = c.String(maxLength: 128),
                        Type = c.String(maxLength: 128),
                        DateReceived = c.DateTime(),
                        Waived = c.Boolean(),
                        Disposition = c.String(),
                        CreationDate = c.DateTime(),
                        CommitDate = c.DateTime(),
                        FulfilledDate = c.DateTime(),
                        DispositionComments = c.String(),
                        DispositionInternalComments = c.String(),
                        DispositionCode = c.String(),
                        DispositionRequestComments = c.String(),
                        Comments = c.String(),
                        DateDissapositioned = c.DateTime(),
                        DefaultLocator = c.String(),
                        Properties = c.String(),
                        Body = c.String(),
                        CaseId = c.Int(nullable: false),
                        UnderwritingRequirementConditionId = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.UnderwritingRequirementId)
                .ForeignKey("dbo.tblUnderwritingRequirementCondition", t => t.UnderwritingRequirementConditionId, cascadeDelete: true)
                .Index(t => t.UnderwritingRequirementConditionId);
            
            CreateTable(
                "ProductSelector.SectionRole",
                c => new
                    {
                        SectionId = c.Int(nullable: false),
                        RoleId = c.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.SectionId, t.RoleId })
                .ForeignKey("ProductSelector.Section", t => t.SectionId, cascadeDelete: true)
                .ForeignKey("dbo.tblRole", t => t.RoleId, cascadeDelete: true)
                .Index(t => t.SectionId)
                .Index(t => t.RoleId);
            
            CreateTable(
                "ProductSelector.SectionLabel",
                c => new
                    {
                        SectionId = c.Int(nullable: false),
                        Label = c.String(nullable: false, maxLength: 128),
                    })
                .PrimaryKey(t => t.SectionId)
                .ForeignKey("ProductSelector.Section", t => t.SectionId, cascadeDelete: true)
                .Index(t => t.SectionId);
            
            CreateTable(
                "ProductSelector.Section",
                c => new
                    {
                        SectionId = c.Int(nullable: false, identity: true),
                        ParentSectionId = c.Int(),
                        Order = c.Int(),
                        ReportName = c.String(nullable: false),
                        Code = c.String(nullable: false),
                        Title = c.String(nullable: false, maxLength: 255),
                        TitleVisibility = c.Int(nullable: false),
                        Description = c.String(),
                        DescriptionVisibility = c.Int(nullable: false),
                        Body = c.String(),
                        BodyVisibility = c.Int(nullable: false),
                        SelectionRequirements = c.String(maxLength: 128),
                        SelectionMinimum = c.Int(nullable: false),
                        SelectionMaximum = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.SectionId)
                .ForeignKey("ProductSelector.Section", t => t.ParentSectionId)
                .Index(t => t.ParentSectionId);
            
            CreateTable(
                "ProductSelector.Link",
                c => new
                    {
                        LinkId = c.Int(nullable: false, identity: true),
                        SectionId = c.Int(nullable: false),
                        Url = c.String(nullable: false, maxLength: 2000),
                        Title = c.String(nullable: false, maxLength: 255),
                        Description = c.String(),
                        Order = c.Int(),
                    })
                .PrimaryKey(t => t.LinkId)
                .ForeignKey("ProductSelector.Section", t => t.SectionId)
                .Index(t => t.SectionId);
            
            CreateTable(
                "ProductSelector.LinkRole",
                c => new
                    {
                        LinkId = c.Int(nullable: false),
                        RoleId = c.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.LinkId, t.RoleId })
                .ForeignKey("ProductSelector.Link", t => t.LinkId, cascadeDelete: true)
                .ForeignKey("dbo.tblRole", t => t.RoleId, cascadeDelete: true)
                .Index(t => t.LinkId)
                .Index(t => t.RoleId);
            
            CreateTable(
                "dbo.tblUsageMetric",
                c => new
                    {
                        UsageMetricId = c.Int(nullable: false, identity: true),
                        Timestamp = c.DateTime(nullable: false),
                        Event = c.String(),
                        UserName = c.String(),
                        UserHostName = c.String(),
                        UserHostAddress = c.String(),
                        UserAgent = c.String(),
                        Url = c.String(),
                        ReferrerUrl = c.String(),
                        Properties = c.String(),
                        CaseId = c.Int(),
                        AgentRole = c.String(maxLength: 100),
                    })
                .PrimaryKey(t => t.UsageMetricId);
            
            CreateTable(
                "dbo.tblUserAdmin",
                c => new
                    {
                        UserAdminId = c.Int(nullable: false, identity: true),
                        LoginId = c.String(nullable: false),
                    })
                .PrimaryKey(t => t.UserAdminId);
            
            // The label's section: the first row of the new table takes the identity 1.
            Sql("INSERT INTO ProductSelector.Section (ReportName, Code, Title, TitleVisibility, DescriptionVisibility, BodyVisibility, SelectionMinimum, SelectionMaximum) VALUES ('Default', 'Default', 'Default Section', 0, 0, 0, 0, 0)");
            Sql("INSERT INTO ProductSelector.SectionLabel VALUES (1, 'Default Section')");
            Sql("INSERT INTO dbo.tblUserAdmin (LoginId) VALUES ('EXAMPLEHOST\\appadmin')");
        }
        
        public override void Down()
        {
            DropForeignKey("dbo.tblUnderwritingRequirement", "UnderwritingRequirementConditionId", "dbo.tblUnderwritingRequirementCondition");
            DropForeignKey("ProductSelector.LinkRole", "RoleId", "dbo.tblRole");
            DropForeignKey("ProductSelector.LinkRole", "LinkId", "ProductSelector.Link");
            DropForeignKey("ProductSelector.Link", "SectionId", "ProductSelector.Section");
            DropForeignKey("ProductSelector.SectionRole", "SectionId", "ProductSelector.Section");
            DropForeignKey("ProductSelector.SectionRole", "RoleId", "dbo.tblRole");
            DropForeignKey("ProductSelector.SectionLabel", "SectionId", "ProductSelector.Section");
            DropForeignKey("ProductSelector.Section", "ParentSectionId", "ProductSelector.Section");
            DropForeignKey("dbo.tblAgentDelegate", "DelegateId", "dbo.tblAgent");
            DropForeignKey("dbo.tblAgentDelegate", "AgentId", "dbo.tblAgent");
            DropForeignKey("Common.tblCase", "AgentId", "dbo.tblAgent");
            DropForeignKey("dbo.tblCaseAuthority", "AgentId", "dbo.tblAgent");
            DropForeignKey("Common.tblPolicy", "CaseId", "Common.tblCase");
            DropForeignKey("Common.tblXmlDocumentDef", "PolicyId", "Common.tblPolicy");
            DropForeignKey("Common.tblXmlDocumentData", "DocumentId", "Common.tblXmlDocumentDef");
            DropForeignKey("Common.tblReport", "PolicyId", "Common.tblPolicy");
            DropForeignKey("Common.tblReportReportOption", "ReportOptionId", "dbo.tblReportOption");
            DropForeignKey("Common.tblReportReportOption", "ReportId", "Common.tblReport");
            DropForeignKey("Common.tblReportFile", "ReportId", "Common.tblReport");
            DropForeignKey("Common.tblCoverage", "PolicyId", "Common.tblPolicy");
            DropForeignKey("Common.tblCoverage", "ParentCoverageId", "Common.tblCoverage");
            DropForeignKey("Common.tblInsuredCoverage", "InsuredId", "Common.tblInsured");
            DropForeignKey("Common.tblInsured", "PolicyId", "Common.tblPolicy");
            DropForeignKey("Common.tblInsuredCoverage", "CoverageId", "Common.tblCoverage");
            DropForeignKey("Common.tblCaseTransaction", "CoverageId", "Common.tblCoverage");
            DropForeignKey("Common.tblBinaryDocumentDef", "PolicyId", "Common.tblPolicy");
            DropForeignKey("Common.tblBinaryDocumentData", "DocumentId", "Common.tblBinaryDocumentDef");
            DropForeignKey("Common.tblCaseStatusHistory", "CaseId", "Common.tblCase");
            DropForeignKey("dbo.tblCaseAuthority", "CaseId", "Common.tblCase");
            DropForeignKey("Common.tblCase", "BusinessCardId", "dbo.tblBusinessCard");
            DropForeignKey("dbo.tblBusinessCard", "AgentId", "dbo.tblAgent");
            DropForeignKey("dbo.tblAgentRole", "RoleId", "dbo.tblRole");
            DropForeignKey("dbo.tblRolePermission", "RoleId", "dbo.tblRole");
            DropForeignKey("dbo.tblRolePermission", "PermissionId", "dbo.tblPermission");
            DropForeignKey("dbo.tblProductPermission", "PermissionId", "dbo.tblPermission");
            DropForeignKey("dbo.tblPermission", "PermissionCategoryId", "dbo.tblPermissionCategory");
            DropForeignKey("dbo.tblAgentRole", "AgentId", "dbo.tblAgent");
            DropIndex("dbo.tblUnderwritingRequirement", new[] { "UnderwritingRequirementConditionId" });
            DropIndex("ProductSelector.SectionRole", new[] { "RoleId" });
            DropIndex("ProductSelector.SectionRole", new[] { "SectionId" });
            DropIndex("ProductSelector.SectionLabel", new[] { "SectionId" });
            DropIndex("ProductSelector.Section", new[] { "ParentSectionId" });
            DropIndex("ProductSelector.Link", new[] { "SectionId" });
            DropIndex("ProductSelector.LinkRole", new[] { "RoleId" });
            DropIndex("ProductSelector.LinkRole", new[] { "LinkId" });
            DropIndex("Common.tblXmlDocumentData", new[] { "DocumentId" });
            DropIndex("Common.tblXmlDocumentDef", new[] { "PolicyId" });
            DropIndex("Common.tblReportReportOption", new[] { "ReportOptionId" });
            DropIndex("Common.tblReportReportOption", new[] { "ReportId" });
            DropIndex("Common.tblReportFile", new[] { "ReportId" });
            DropIndex("Common.tblReport", new[] { "PolicyId" });
            DropIndex("Common.tblInsured", new[] { "PolicyId" });
            DropIndex("Common.tblInsuredCoverage", new[] { "CoverageId" });
            DropIndex("Common.tblInsuredCoverage", new[] { "InsuredId" });
            DropIndex("Common.tblCaseTransaction", new[] { "CoverageId" });
            DropIndex("Common.tblCoverage", new[] { "PolicyId" });
            DropIndex("Common.tblCoverage", new[] { "ParentCoverageId" });
            DropIndex("Common.tblBinaryDocumentData", new[] { "DocumentId" });
            DropIndex("Common.tblBinaryDocumentDef", new[] { "PolicyId" });
            DropIndex("Common.tblPolicy", new[] { "CaseId" });
            DropIndex("Common.tblCaseStatusHistory", new[] { "CaseId" });
            DropIndex("dbo.tblBusinessCard", new[] { "AgentId" });
            DropIndex("Common.tblCase", new[] { "BusinessCardId" });
            DropIndex("Common.tblCase", new[] { "AgentId" });
            DropIndex("dbo.tblCaseAuthority", new[] { "AgentId" });
            DropIndex("dbo.tblCaseAuthority", new[] { "CaseId" });
            DropIndex("dbo.tblProductPermission", new[] { "PermissionId" });
            DropIndex("dbo.tblPermission", new[] { "PermissionCategoryId" });
            DropIndex("dbo.tblRolePermission", new[] { "PermissionId" });
            DropIndex("dbo.tblRolePermission", new[] { "RoleId" });
            DropIndex("dbo.tblAgentRole", new[] { "RoleId" });
            DropIndex("dbo.tblAgentRole", new[] { "AgentId" });
            DropIndex("dbo.tblAgentDelegate", new[] { "DelegateId" });
            DropIndex("dbo.tblAgentDelegate", new[] { "AgentId" });
            DropTable("dbo.tblUserAdmin");
            DropTable("dbo.tblUsageMetric");
            DropTable("dbo.tblUnderwritingRequirement");
            DropTable("dbo.tblUnderwritingRequirementCondition");
            DropTable("ProductSelector.SectionRole");
            DropTable("ProductSelector.SectionLabel");
            DropTable("ProductSelector.Section");
            DropTable("ProductSelector.Link");
            DropTable("ProductSelector.LinkRole");
            DropTable("dbo.tblDesktopToken");
            DropTable("Common.tblXmlDocumentData");
            DropTable("Common.tblXmlDocumentDef");
            DropTable("dbo.tblReportOption");
            DropTable("Common.tblReportReportOption");
            DropTable("Common.tblReportFile");
            DropTable("Common.tblReport");
            DropTable("Common.tblInsured");
            DropTable("Common.tblInsuredCoverage");
            DropTable("Common.tblCaseTransaction");
            DropTable("Common.tblCoverage");
            DropTable("Common.tblBinaryDocumentData");
            DropTable("Common.tblBinaryDocumentDef");
            DropTable("Common.tblPolicy");
            DropTable("Common.tblCaseStatusHistory");
            DropTable("dbo.tblBusinessCard");
            DropTable("Common.tblCase");
            DropTable("dbo.tblCaseAuthority");
            DropTable("dbo.tblProductPermission");
            DropTable("dbo.tblPermissionCategory");
            DropTable("dbo.tblPermission");
            DropTable("dbo.tblRolePermission");
            DropTable("dbo.tblRole");
            DropTable("dbo.tblAgentRole");
            DropTable("dbo.tblAgent");
            DropTable("dbo.tblAgentDelegate");
        }
    }
}
