using System.Data.Entity.Migrations;
using System.Data.Entity.Migrations.Infrastructure;
using System.CodeDom.Compiler;

namespace FendeVan.Core.Migrations.CaseTemplate
{
    public sealed partial class ElteVikMigrationCaseTemplate201 : DbMigration, IMigrationMetadata
    {
        public override void Up()
        {
            this.CreateTable(
                "CaseTemplate.tblCase",
                c => new
                    {
                        CaseId = c.Int(nullable: false),
                        BusinessCardId = c.Int(nullable: false),
                        AgentId = c.Int(nullable: false),
                        CaseMode = c.Int(),
                        PreviousStatus = c.Int(),
                        CurrentStatus = c.Int(),
                        InsuredQueryType = c.String(maxLength: 50),
                        CusomerName = c.String(maxLength: 255),
                        CardType = c.Int(nullable: false),
                        CaseType = c.Int(),
                        CaseBizType = c.DateTime(),
                        WorkQueue = c.DateTime(nullable: false),
                        ConfirmStage = c.DateTime(nullable: false),
                    })
                .PrimaryKey(t => t.CaseId)
                .ForeignKey("dbo.tblBusinessCard", t => t.BusinessCardId)
                .ForeignKey("dbo.tblAgent", t => t.AgentId)
                .Index(t => t.AgentId)
                .Index(t => t.BusinessCardId);
            
            this.CreateTable(
                "CaseTemplate.tblCaseStatusHistory",
                c => new
                    {
                        CaseStatusHistoryId = c.Int(nullable: false),
                        CaseId = c.Int(nullable: false),
                        StatusTime = c.DateTime(nullable: false),
                        Status = c.Int(nullable: false),
                        ClerkId = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.CaseStatusHistoryId)
                .ForeignKey("CaseTemplate.tblCase", t => t.CaseId)
                .Index(t => t.CaseId);
            
            this.CreateTable(
                "CaseTemplate.tblPolicy",
                c => new
                    {
                        PolicyId = c.Int(nullable: false),
                        CaseId = c.Int(nullable: false),
                        IsMainPolicy = c.Boolean(nullable: false),
                        PolicyNo = c.String(nullable: false, maxLength: 50),
                        FinMIC = c.String(maxLength: 20),
                        ProposalClerkId = c.Int(),
                        PolicyKeeperId = c.Int(),
                        GroupPolicy = c.Boolean(nullable: false),
                        GestOperativeDate = c.DateTime(),
                        StandardPolicy = c.Boolean(nullable: false),
                        PremiumSumPaid = c.Decimal(nullable: false, precision: 18, scale: 2),
                        BillingType = c.Int(nullable: false),
                        BillingMode = c.Int(),
                        BillingInterval = c.Int(),
                        FreeFormatData = c.Boolean(nullable: false),
                    })
                .PrimaryKey(t => t.PolicyId)
                .ForeignKey("CaseTemplate.tblCase", t => t.CaseId)
                .Index(t => t.CaseId);
            
            this.CreateTable(
                "CaseTemplate.tblAnnuity",
                c => new
                    {
                        AnnuityId = c.Int(nullable: false),
                        PolicyId = c.Int(nullable: false),
                        Option = c.Int(nullable: false),
                        MarketPerfNotional = c.Int(nullable: false),
                        ProductPackage = c.Int(nullable: false),
                        Version = c.Int(),
                        Currency = c.Int(),
                        DataCaptureType = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.AnnuityId)
                .ForeignKey("CaseTemplate.tblPolicy", t => t.PolicyId)
                .Index(t => t.PolicyId);
            
            this.CreateTable(
                "CaseTemplate.tblCaseTransaction",
                c => new
                    {
                        CaseTransactionId = c.Int(nullable: false),
                        CoverageId = c.Int(),
                        AnnuityId = c.Int(),
                        TransactionNumber = c.Int(nullable: false),
                        TransactionMode = c.Byte(),
                        FundTransfer = c.Int(),
                        RatedAmount = c.Decimal(precision: 19, scale: 4),
                        MarketVauleDate = c.Int(),
                        OriginalCurrency = c.Int(),
                        MarketValueType = c.Int(),
                        TargetAES = c.Int(),
                        AvailExpenseAdj = c.Int(),
                        PayoutType = c.Int(),
                        NAV = c.Decimal(precision: 5, scale: 2),
                        NotionalNAV = c.Decimal(precision: 19, scale: 4),
                        AmountInd = c.Int(),
                        AmountCover = c.Int(),
                        IncomeAdjustment = c.Int(),
                        MarketCredit = c.Int(),
                        ModalVersion = c.Int(),
                        TargetMC = c.Byte(),
                        IsApproved = c.Boolean(),
                        ApprovedBy = c.Int(),
                        ReviewedBy = c.Int(),
                        FundClassTransactionIdentifier = c.Guid(nullable: false),
                    })
                .PrimaryKey(t => t.CaseTransactionId)
                .ForeignKey("CaseTemplate.tblCoverage", t => t.CoverageId)
                .ForeignKey("CaseTemplate.tblAnnuity", t => t.AnnuityId)
                .Index(t => t.AnnuityId)
                .Index(t => t.CoverageId);
            
            this.CreateTable(
                "CaseTemplate.tblCoverage",
                c => new
                    {
                        CoverageId = c.Int(nullable: false),
                        ParentCoverageId = c.Int(),
                        PolicyId = c.Int(nullable: false),
                        Sequence = c.Int(nullable: false),
                        CoverageType = c.Int(nullable: false),
                        ProductComponentCode = c.String(maxLength: 50),
                        Classification = c.Int(),
                        ClassX = c.Int(),
                        PolicyStatus = c.Int(nullable: false),
                        IsMajorCoverage = c.Boolean(nullable: false),
                        IsPartOfBundle = c.Boolean(nullable: false),
                        CurrencyType = c.Int(),
                        ScenarioNumber = c.Int(),
                        GuaranteeSeal = c.Int(),
                    })
                .PrimaryKey(t => t.CoverageId)
                .ForeignKey("CaseTemplate.tblCoverage", t => t.ParentCoverageId)
                .ForeignKey("CaseTemplate.tblPolicy", t => t.PolicyId)
                .Index(t => t.ParentCoverageId)
                .Index(t => t.PolicyId);
            
            this.CreateTable(
                "CaseTemplate.tblInsuredCoverage",
                c => new
                    {
                        InsuredId = c.Int(nullable: false),
                        CoverageId = c.Int(nullable: false),
                        InsuredType = c.Byte(nullable: false),
                    })
                .PrimaryKey(t => new { t.InsuredId, t.CoverageId, t.InsuredType })
                .ForeignKey("CaseTemplate.tblCoverage", t => t.CoverageId)
                .ForeignKey("CaseTemplate.tblInsured", t => t.InsuredId)
                .Index(t => t.InsuredId)
                .Index(t => t.CoverageId);
            
            this.CreateTable(
                "CaseTemplate.tblInsured",
                c => new
                    {
                        InsuredId = c.Int(nullable: false),
                        PolicyId = c.Int(nullable: false),
                        CustomerLongName = c.String(maxLength: 50),
                        CustomerShortName = c.String(maxLength: 50),
                        Gender = c.String(maxLength: 1),
                        IsPrimaryInsured = c.Boolean(),
                        AgeLastBirthday = c.Int(),
                        DateOfBirth = c.DateTime(),
                        NumberInSequence = c.Int(),
                        MainCoverageSmoker = c.Boolean(nullable: false),
                        JointLifeInd = c.Boolean(nullable: false),
                        ActualAgeLastBirthday = c.Int(),
                        RateClass = c.Decimal(precision: 19, scale: 4),
                        ReinsuranceSpread = c.Decimal(precision: 19, scale: 4),
                        RateAge = c.Int(),
                        ConvertibleStatus = c.Byte(nullable: false),
                        CustomerId = c.String(maxLength: 16),
                        CustomerNumber = c.String(maxLength: 16),
                        InsuredCode = c.String(maxLength: 50),
                        AttainedAge = c.Int(),
                        CacheIndividual = c.Int(),
                        OccupationalCodeChinese = c.Boolean(),
                        TemporaryCoverageInd = c.Boolean(),
                        ExpireTime = c.Boolean(),
                    })
                .PrimaryKey(t => t.InsuredId)
                .ForeignKey("CaseTemplate.tblPolicy", t => t.PolicyId)
                .Index(t => t.PolicyId);
            
            this.CreateTable(
                "CaseTemplate.tblInsuredAnnuity",
                c => new
                    {
                        InsuredId = c.Int(nullable: false),
                        AnnuityId = c.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.InsuredId, t.AnnuityId })
                .ForeignKey("CaseTemplate.tblAnnuity", t => t.AnnuityId)
                .ForeignKey("CaseTemplate.tblInsured", t => t.InsuredId)
                .Index(t => t.InsuredId)
                .Index(t => t.AnnuityId);
            
            this.CreateTable(
                "CaseTemplate.tblFundClass",
                c => new
                    {
                        FundClassId = c.Int(nullable: false),
                        AnnuityId = c.Int(nullable: false),
                        FundClassConfigId = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.FundClassId)
                .ForeignKey("CaseTemplate.tblAnnuity", t => t.AnnuityId)
                .Index(t => t.AnnuityId);
            
            this.CreateTable(
                "CaseTemplate.tblFundClassAssetAllocation",
                c => new
                    {
                        FundClassAssetAllocationId = c.Int(nullable: false),
                        FundClassId = c.Int(nullable: false),
                        FundId = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.FundClassAssetAllocationId)
                .ForeignKey("CaseTemplate.tblFundClass", t => t.FundClassId)
                .Index(t => t.FundClassId);
            
            this.CreateTable(
                "CaseTemplate.tblGraphGraphOption",
                c => new
                    {
                        GraphGraphOptionId = c.Int(nullable: false),
                        AnnuityId = c.Int(nullable: false),
                        Type = c.String(),
                        GraphOptionId = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.GraphGraphOptionId)
                .ForeignKey("CaseTemplate.tblAnnuity", t => t.AnnuityId)
                .ForeignKey("dbo.tblGraphOption", t => t.GraphOptionId)
                .Index(t => t.GraphOptionId)
                .Index(t => t.AnnuityId);
            
            this.CreateTable(
                "CaseTemplate.tblBinaryDocumentDef",
                c => new
                    {
                        DocumentId = c.Int(nullable: false),
                        DocumentName = c.String(nullable: false, maxLength: 100),
                        PolicyId = c.Int(nullable: false),
                        Description = c.String(nullable: false, maxLength: 200),
                        InformationCode = c.Int(),
                        ModalDateTime = c.DateTime(),
                        DownloadDateTime = c.DateTime(),
                    })
                .PrimaryKey(t => t.DocumentId)
                .ForeignKey("CaseTemplate.tblPolicy", t => t.PolicyId)
                .Index(t => t.PolicyId);
            
            this.CreateTable(
                "CaseTemplate.tblBinaryDocumentData",
                c => new
                    {
                        DocumentId = c.Int(nullable: false),
                        DocumentData = c.Binary(nullable: false),
                    })
                .PrimaryKey(t => t.DocumentId)
                .ForeignKey("CaseTemplate.tblBinaryDocumentDef", t => t.DocumentId)
                .Index(t => t.DocumentId);
            
            this.CreateTable(
                "CaseTemplate.tblReport",
                c => new
                    {
                        ReportId = c.Int(nullable: false),
                        PolicyId = c.Int(nullable: false),
                        IsPermanentReport = c.Boolean(nullable: false),
                        IsQuote = c.Boolean(nullable: false),
                        ReportName = c.String(maxLength: 100),
                        PageCount = c.Int(),
                        QualityEvaluation = c.Int(),
                    })
                .PrimaryKey(t => t.ReportId)
                .ForeignKey("CaseTemplate.tblPolicy", t => t.PolicyId)
                .Index(t => t.PolicyId);
            
            this.CreateTable(
                "CaseTemplate.tblReportFile",
                c => new
                    {
                        ReportFileId = c.Int(nullable: false),
                        ReportId = c.Int(nullable: false),
                        FileFormat = c.String(nullable: false),
                        MimeType = c.String(),
                        ReportFileType = c.Int(),
                        BinaryContent = c.Binary(nullable: false),
                    })
                .PrimaryKey(t => t.ReportFileId)
                .ForeignKey("CaseTemplate.tblReport", t => t.ReportId)
                .Index(t => t.ReportId);
            
            this.CreateTable(
                "CaseTemplate.tblReportReportOption",
                c => new
                    {
                        ReportReportOptionId = c.Int(nullable: false),
                        ReportId = c.Int(nullable: false),
                        ReportOptionId = c.Int(nullable: false),
                        Value = c.String(),
                    })
                .PrimaryKey(t => t.ReportReportOptionId)
                .ForeignKey("CaseTemplate.tblReport", t => t.ReportId)
                .ForeignKey("dbo.tblReportOption", t => t.ReportOptionId)
                .Index(t => t.ReportId)
                .Index(t => t.ReportOptionId);
            
            this.CreateTable(
                "CaseTemplate.tblXmlDocumentDef",
                c => new
                    {
                        DocumentId = c.Int(nullable: false),
                        DocumentUrn = c.String(nullable: false, maxLength: 100),
                        PolicyId = c.Int(),
                        ModalDateTime = c.DateTime(),
                        DownloadDateTime = c.DateTime(),
                    })
                .PrimaryKey(t => t.DocumentId)
                .ForeignKey("CaseTemplate.tblPolicy", t => t.PolicyId)
                .Index(t => t.PolicyId);

            this.CreateTable(
                "CaseTemplate.tblXmlDocumentData",
                c => new
                    {
                        DocumentId = c.Int(nullable: false),
                        DocumentData = c.String(nullable: false),
                    })
                .PrimaryKey(t => t.DocumentId)
                .ForeignKey("CaseTemplate.tblXmlDocumentDef", t => t.DocumentId)
                .Index(t => t.DocumentId);
        }
    }
}
