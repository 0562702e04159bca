using FendeVan.Shared.Infrastructure.Extensions;
using System.Resources;
using FendeVan.Shared.Migrations.Helpers;

namespace FendeVan.Core.Migrations.CaseTemplate
{
    using System;
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Reflection;
    
    [GeneratedCode("EntityFramework.Migrations", "6.1.3-40302")]
    public sealed partial class Init : DbMigration, IMigrationMetadata
    {
        public override void Up()
        {
            CreateTable(
                "CaseTemplate.tblAnnuity",
                c => new {
                    AnnuityId = c.Int(nullable: false),
                    PolicyId = c.Int(nullable: false),
                    InvestmentOptionId = c.Int(nullable: false),
                    ProductPlanCode = c.Int(nullable: false),
                    ProductTypeCode = c.Int(nullable: false),
                    ProductGenCode = c.Int(nullable: false),
                    SpecialSalesCode = c.Int(nullable: false),
                    TransferValue = c.Decimal(precision: 18, scale: 2),
                    SalesMarketCode = c.Int(nullable: false),
                    CurrencyCode = c.Int(nullable: false),
                    CountryCode = c.Int(nullable: false),
                    ContractDurationCode = c.Int(nullable: false),
                    MaximumBidAmount = c.Int(nullable: false),
                    InitiallyInvestedAmount = c.Boolean(nullable: false, defaultValue: false),
                    MappingIdentifier = c.Guid(nullable: false),
                })
                .PrimaryKey(t => t.AnnuityId)
                .ForeignKey("CaseTemplate.tblPolicy", t => t.PolicyId)
                .Index(t => t.PolicyId);
            
            CreateTable(
                "CaseTemplate.tblFundClass",
                c => new {
                    FundClassId = c.Int(nullable: false),
                    AnnuityId = c.Int(nullable: false),
                    InvestmentOptionId = c.Int(nullable: false),
                })
                .PrimaryKey(t => t.FundClassId)
                .ForeignKey("CaseTemplate.tblAnnuity", t => t.AnnuityId)
                .Index(t => t.AnnuityId);
            
            CreateTable(
                "CaseTemplate.tblFundClassAssetAllocation",
                c => new {
                    FundClassAssetAllocationId = c.Int(nullable: false),
                    FundClassId = c.Int(nullable: false),
                    AssetAllocationCode = c.Int(nullable: false),
                })
                .PrimaryKey(t => t.FundClassAssetAllocationId)
                .ForeignKey("CaseTemplate.tblFundClass", t => t.FundClassId)
                .Index(t => t.FundClassId);
            
            CreateTable(
                "CaseTemplate.tblGraph",
                c => new {
                    GraphId = c.Int(nullable: false),
                    CoverageId = c.Int(nullable: false),
                    PolicyId = c.Int(nullable: false),
                    AnnuityId = c.Int(nullable: false),
                })
                .PrimaryKey(t => t.GraphId)
                .ForeignKey("CaseTemplate.tblCoverage", t => t.CoverageId)
                .ForeignKey("CaseTemplate.tblPolicy", t => t.PolicyId)
                .ForeignKey("CaseTemplate.tblAnnuity", t => t.AnnuityId)
                .Index(t => t.PolicyId)
                .Index(t => t.AnnuityId)
                .Index(t => t.CoverageId);
            
            CreateTable(
                "CaseTemplate.tblCoverage",
                c => new {
                    CoverageId = c.Int(nullable: false),
                    PolicyId = c.Int(nullable: false),
                    CoverageCode = c.Int(nullable: false),
                    CoverageStatus = c.Int(nullable: false),
                    CoverageType = c.Int(nullable: false),
                    EPolicyFamilyCode = c.Int(nullable: false),
                    EPolicyFamilyVersionCode = c.String(maxLength: 50),
                    AgeAtRiskCommencement = c.Int(nullable: false),
                    PaidUpAtDeath = c.Boolean(nullable: false),
                    ParticipatingFlag = c.Boolean(nullable: false),
                    PartialWithdrawalTypeCode = c.Int(nullable: false),
                    IndexationTypeCode = c.Int(nullable: false),
                    WaiverPremiumAbleCode = c.Int(nullable: false),
                    RiskCommencementDate = c.Int(nullable: false),
                    IndexationStartDate = c.Int(nullable: false),
                    AnnuityPayoutStartDate = c.Int(nullable: false),
                    PremiumRateTable = c.Boolean(nullable: false),
                    ParentCoverageId = c.Int(nullable: false),
                    MappingIdentifier = c.Guid(nullable: false),
                })
                .PrimaryKey(t => t.CoverageId)
                .ForeignKey("CaseTemplate.tblCoverage", t => t.ParentCoverageId)
                .ForeignKey("CaseTemplate.tblPolicy", t => t.PolicyId)
                .Index(t => t.ParentCoverageId)
                .Index(t => t.PolicyId);
            
            CreateTable(
                "CaseTemplate.tblDividendOption",
                c => new {
                    DividendOptionId = c.Int(nullable: false),
                    CoverageId = c.Int(nullable: false),
                    DividendOptionCode = c.Int(nullable: false),
                    DividendOptionMultiplier = c.Decimal(precision: 18, scale: 2),
                    DividendOptionCashValue = c.Decimal(precision: 18, scale: 2),
                    VariableOptionCode = c.Boolean(nullable: false),
                    ReversionaryVestingPeriodInMonth = c.Int(nullable: false),
                })
                .PrimaryKey(t => t.DividendOptionId)
                .ForeignKey("CaseTemplate.tblCoverage", t => t.CoverageId)
                .Index(t => t.CoverageId);
            
            CreateTable(
                "CaseTemplate.tblInsuredCoverage",
                c => new {
                    InsuredId = c.Int(nullable: false),
                    CoverageId = c.Int(nullable: false),
                    InsuredType = c.Byte(nullable: false),
                })
                .PrimaryKey(t => new { t.InsuredId, t.CoverageId, t.InsuredType })
                .ForeignKey("CaseTemplate.tblCoverage", t => t.CoverageId)
                .ForeignKey("CaseTemplate.tblInsured", t => t.InsuredId)
                .Index(t => t.InsuredId)
                .Index(t => t.CoverageId);
            
            CreateTable(
                "CaseTemplate.tblInsured",
                c => new {
                    InsuredId = c.Int(nullable: false),
                    PolicyId = c.Int(nullable: false),
                    FamilyId = c.Int(nullable: false),
                    FamilyPosition = c.Int(nullable: false),
                    FamilyHead = c.Boolean(nullable: false),
                    Payor = c.Boolean(nullable: false),
                    AnnualIncome = c.Decimal(precision: 19, scale: 4),
                    AnnualExpenses = c.Decimal(precision: 19, scale: 4),
                    OtherAssets = c.Byte(nullable: false),
                    Smoker = c.Boolean(),
                    Pregnant = c.Boolean(),
                    IsMainSubject = c.Boolean(),
                    ParticipantId = c.Int(nullable: false),
                })
                .PrimaryKey(t => t.InsuredId)
                .ForeignKey("CaseTemplate.tblPolicy", t => t.PolicyId)
                .ForeignKey("CaseTemplate.tblParticipant", t => t.ParticipantId)
                .Index(t => t.PolicyId)
                .Index(t => t.ParticipantId);
            
            CreateTable(
                "CaseTemplate.tblInsuredAnnuity",
                c => new {
                    InsuredId = c.Int(nullable: false),
                    AnnuityId = c.Int(nullable: false),
                })
                .PrimaryKey(t => new { t.InsuredId, t.AnnuityId })
                .ForeignKey("CaseTemplate.tblAnnuity", t => t.AnnuityId)
                .ForeignKey("CaseTemplate.tblInsured", t => t.InsuredId)
                .Index(t => t.InsuredId)
                .Index(t => t.AnnuityId);
            
            CreateTable(
                "CaseTemplate.tblInsuredRelation",
                c => new {
                    ParentInsuredId = c.Int(nullable: false),
                    ChildInsuredId = c.Int(nullable: false),
                    InsuredRelationType = c.Byte(nullable: false),
                })
                .PrimaryKey(t => new { t.ParentInsuredId, t.ChildInsuredId, t.InsuredRelationType })
                .ForeignKey("CaseTemplate.tblInsured", t => t.ChildInsuredId)
                .ForeignKey("CaseTemplate.tblInsured", t => t.ParentInsuredId)
                .Index(t => t.ParentInsuredId)
                .Index(t => t.ChildInsuredId);
            
            CreateTable(
                "CaseTemplate.tblParticipant",
                c => new {
                    ParticipantId = c.Int(nullable: false),
                    PortfolioId = c.Int(nullable: false),
                    FirstName = c.String(maxLength: 50),
                    Surname = c.String(maxLength: 50),
                    MiddleInitial = c.String(maxLength: 1),
                    Sex = c.Boolean(),
                    Age = c.Int(nullable: false),
                    Birthdate = c.DateTime(),
                    RegisterId = c.String(maxLength: 16),
                    Edb = c.String(maxLength: 16),
                    EmailAddress = c.String(maxLength: 50),
                    EconomicActivity = c.Int(nullable: false),
                    GrossMonthlyIncome = c.Int(nullable: false),
                })
                .PrimaryKey(t => t.ParticipantId)
                .ForeignKey("CaseTemplate.tblPortfolio", t => t.PortfolioId)
                .Index(t => t.PortfolioId);
            
            CreateTable(
                "CaseTemplate.tblPolicy",
                c => new {
                    PolicyId = c.Int(nullable: false),
                    PortfolioId = c.Int(nullable: false),
                    PolicyNumber = c.String(nullable: false, maxLength: 50),
                    EPolicyFamilyCode = c.Int(nullable: false),
                    EPolicyFamilyVersionCode = c.String(maxLength: 50),
                    Status = c.Int(nullable: false),
                    TermRemainingPeriod = c.Int(nullable: false),
                    TermRemainingNumberOfMonths = c.Int(nullable: false),
                    TermRemainingNumberOfMonthsRemainder = c.Int(nullable: false),
                    ConsideredPremium = c.Boolean(nullable: false),
                    CommissionPercentage = c.Decimal(precision: 18, scale: 2),
                    BillableToClient = c.Boolean(nullable: false),
                    FundClassNetInvestedInvestmentBaseCurrency = c.String(maxLength: 255),
                    IsMainTopup = c.Boolean(nullable: false),
                    PostIssuancePolicyAlterationStartDate = c.DateTime(),
                    BasicTransactionCode = c.Int(nullable: false),
                    TechnicalInterestRate = c.Decimal(precision: 18, scale: 2),
                    PayableAgeAtPolicyYearStart = c.Int(nullable: false),
                    DividendInterestRate = c.Decimal(precision: 18, scale: 2),
                    PolicyYearBasedOnElmeliaVn = c.Int(nullable: false),
                    PaymentMethodCode = c.Int(nullable: false),
                    CancellationDate = c.DateTime(nullable: false),
                    PolicyRenewalDate = c.DateTime(nullable: false),
                    SuspenseStartDate = c.DateTime(nullable: false),
                    TopUpType = c.Int(nullable: false),
                })
                .PrimaryKey(t => t.PolicyId)
                .ForeignKey("CaseTemplate.tblPortfolio", t => t.PortfolioId)
                .Index(t => t.PortfolioId);
            
            CreateTable(
                "CaseTemplate.tblPortfolio",
                c => new {
                    PortfolioId = c.Int(nullable: false),
                    UserId = c.Int(nullable: false),
                    TotalPremium = c.Int(nullable: false),
                    TotalPremiumInGfcmVcd = c.Int(nullable: false),
                    LastPortfolioTopUpValue = c.Int(nullable: false),
                    TotalPortfolioTopUpValue = c.Int(nullable: false),
                    FileNumber = c.String(maxLength: 50),
                    FilePath = c.String(maxLength: 255),
                    LocalCurrencyId = c.Int(nullable: false),
                    DocumentationDate = c.DateTime(nullable: false),
                    ApplicationStatus = c.Int(nullable: false),
                    ApplicationStatusDate = c.DateTime(nullable: false),
                    DateOfSale = c.DateTime(nullable: false),
                    PropertyStatementId = c.Int(nullable: false),
                })
                .PrimaryKey(t => t.PortfolioId);
            
            CreateTable(
                "CaseTemplate.tblBinaryDocumentDef",
                c => new {
                    DocumentId = c.Int(nullable: false),
                    PolicyId = c.Int(nullable: false),
                    Name = c.String(nullable: false, maxLength: 100),
                    AttachmentTypeCode = c.Int(nullable: false),
                    FileName = c.String(nullable: false, maxLength: 200),
                    DocumentTypeCode = c.Int(nullable: false),
                    LogDate = c.DateTime(nullable: false),
                    CreatedDate = c.DateTime(nullable: false),
                    ReferenceId = c.String(),
                })
                .PrimaryKey(t => t.DocumentId)
                .ForeignKey("CaseTemplate.tblPolicy", t => t.PolicyId)
                .Index(t => t.PolicyId);
            
            CreateTable(
                "CaseTemplate.tblBinaryDocumentData",
                c => new {
                    DocumentId = c.Int(nullable: false),
                    Data = c.Binary(nullable: false),
                })
                .PrimaryKey(t => t.DocumentId)
                .ForeignKey("CaseTemplate.tblBinaryDocumentDef", t => t.DocumentId)
                .Index(t => t.DocumentId);
            
            CreateTable(
                "CaseTemplate.tblPolicyMetadata",
                c => new {
                    PolicyMetadataId = c.Int(nullable: false),
                    PolicyId = c.Int(nullable: false),
                    PaymentStatus = c.Int(nullable: false),
                    PaymentIsMissingDetails = c.Boolean(nullable: false),
                    PaymentInfo = c.String(),
                    PaymentCompletedByName = c.String(),
                    PaymentCompletedByPersonalId = c.String(),
                })
                .PrimaryKey(t => t.PolicyMetadataId)
                .ForeignKey("CaseTemplate.tblPolicy", t => t.PolicyId)
                .Index(t => t.PolicyId);
            
            CreateTable(
                "CaseTemplate.tblPortfolioMetadata",
                c => new {
                    PortfolioMetadataId = c.Int(nullable: false),
                    PortfolioId = c.Int(nullable: false),
                    PolicyholderDataCompleted = c.Boolean(nullable: false),
                    PolicyholderData = c.String(),
                    PostIssuancePolicyAlteration = c.String(),
                    OwnerData = c.String(),
                })
                .PrimaryKey(t => t.PortfolioMetadataId)
                .ForeignKey("CaseTemplate.tblPortfolio", t => t.PortfolioId)
                .Index(t => t.PortfolioId);
            
            CreateTable(
                "CaseTemplate.tblPortfolioEApp",
                c => new {
                    PortfolioEAppId = c.Int(nullable: false),
                    PortfolioId = c.Int(nullable: false),
                    PolicyId = c.Int(nullable: false),
                    Status = c.Int(nullable: false),
                })
                .PrimaryKey(t => t.PortfolioEAppId)
                .ForeignKey("CaseTemplate.tblPolicy", t => t.PolicyId)
                .ForeignKey("CaseTemplate.tblPortfolio", t => t.PortfolioId)
                .Index(t => t.PortfolioId)
                .Index(t => t.PolicyId);
            
            CreateTable(
                "CaseTemplate.tblPortfolioStatusHistory",
                c => new {
                    PortfolioStatusHistoryId = c.Int(nullable: false),
                    PortfolioId = c.Int(nullable: false),
                    LogDate = c.DateTime(nullable: false, precision: 0),
                    EvaluationId = c.Int(nullable: false),
                    CaseTransactionId = c.Int(nullable: false),
                })
                .PrimaryKey(t => t.PortfolioStatusHistoryId)
                .ForeignKey("CaseTemplate.tblPortfolio", t => t.PortfolioId)
                .Index(t => t.PortfolioId);
            
            CreateTable(
                "CaseTemplate.tblRate",
                c => new {
                    InterestRateId = c.Int(nullable: false),
                    InvestmentOptionId = c.Int(nullable: false),
                    PolicyId = c.Int(nullable: false),
                    RateValue = c.Decimal(precision: 19, scale: 4),
                    BasicBalance = c.Int(nullable: false),
                    ProportionalBalance = c.Int(nullable: false),
                    DividendOptionBalance = c.Int(nullable: false),
                    ReversionaryAccumulationBalance = c.Int(nullable: false),
                    AnnuityQuotient = c.Int(nullable: false),
                    MappingIdentifier = c.Guid(nullable: false),
                    EPolicyFamilyCode = c.Int(nullable: false),
                })
                .PrimaryKey(t => t.InterestRateId)
                .ForeignKey("dbo.tblInvestmentOption", t => t.InvestmentOptionId)
                .ForeignKey("CaseTemplate.tblPolicy", t => t.PolicyId)
                .Index(t => t.PolicyId)
                .Index(t => t.InvestmentOptionId);
            
            CreateTable(
                "CaseTemplate.tblReport",
                c => new {
                    ReportId = c.Int(nullable: false),
                    PolicyId = c.Int(nullable: false),
                    Show = c.Boolean(nullable: false),
                    Final = c.Boolean(nullable: false),
                    Template = c.String(maxLength: 100),
                    OrderEnum1 = c.Int(nullable: false),
                    OrderEnum2 = c.Int(nullable: false),
                    OrderEnum3 = c.Int(nullable: false),
                    Options = c.String(maxLength: 100),
                })
                .PrimaryKey(t => t.ReportId)
                .ForeignKey("CaseTemplate.tblPolicy", t => t.PolicyId)
                .Index(t => t.PolicyId);
            
            CreateTable(
                "CaseTemplate.tblReportFile",
                c => new {
                    ReportFileId = c.Int(nullable: false),
                    ReportId = c.Int(nullable: false),
                    Final = c.Boolean(nullable: false),
                    FileName = c.String(nullable: false, maxLength: 100),
                    ContentType = c.String(nullable: false, maxLength: 100),
                    SummaryCode = c.Int(nullable: false),
                    FileBinary = c.Binary(nullable: false),
                })
                .PrimaryKey(t => t.ReportFileId)
                .ForeignKey("CaseTemplate.tblReport", t => t.ReportId)
                .Index(t => t.ReportId);
            
            CreateTable(
                "CaseTemplate.tblReportMetadata",
                c => new {
                    ReportMetadataId = c.Int(nullable: false),
                    ReportId = c.Int(nullable: false),
                    Final = c.Boolean(nullable: false),
                    Name = c.String(maxLength: 100),
                })
                .PrimaryKey(t => t.ReportMetadataId)
                .ForeignKey("CaseTemplate.tblReport", t => t.ReportId)
                .Index(t => t.ReportId);
            
            CreateTable(
                "CaseTemplate.tblReportReportOption",
                c => new {
                    ReportReportOptionId = c.Int(nullable: false),
                    ReportId = c.Int(nullable: false),
                    ReportOptionId = c.Int(nullable: false),
                    Value = c.String(maxLength: 100),
                })
                .PrimaryKey(t => t.ReportReportOptionId)
                .ForeignKey("CaseTemplate.tblReport", t => t.ReportId)
                .ForeignKey("dbo.tblReportOption", t => t.ReportOptionId)
                .Index(t => t.ReportId)
                .Index(t => t.ReportOptionId);
            
            CreateTable(
                "CaseTemplate.tblTransaction",
                c => new {
                    CaseTransactionId = c.Int(nullable: false),
                    PolicyId = c.Int(nullable: false),
                    CoverageId = c.Int(nullable: false),
                    AnnuityId = c.Int(nullable: false),
                    CreateDate = c.Int(),
                    EffectiveDate = c.Int(),
                    EvaluationDateId = c.Int(nullable: false),
                    TransactionCode = c.Byte(),
                    TechnicalInterestRate = c.Decimal(precision: 19, scale: 4),
                    Deduction = c.Decimal(precision: 5, scale: 2),
                    ComputedDeductible = c.Decimal(precision: 19, scale: 4),
                    BonusRate = c.Boolean(),
                    BasicDevisor = c.Boolean(),
                    CalculationStatus = c.Int(),
                    ComputeStatus = c.Int(),
                    ProductPlanCode = c.Int(),
                    ProductCode = c.Int(),
                    FundProcessStatus = c.Int(),
                    UpToDate = c.Int(),
                    EPolicyFamilyCode = c.Int(),
                    EPolicyFamilyVersioncode = c.Int(),
                    MappingIdentifier = c.Guid(nullable: false),
                })
                .PrimaryKey(t => t.CaseTransactionId)
                .ForeignKey("CaseTemplate.tblPolicy", t => t.PolicyId)
                .ForeignKey("CaseTemplate.tblCoverage", t => t.CoverageId)
                .ForeignKey("CaseTemplate.tblAnnuity", t => t.AnnuityId)
                .Index(t => t.PolicyId)
                .Index(t => t.AnnuityId)
                .Index(t => t.CoverageId);
            
            CreateTable(
                "CaseTemplate.tblXmlDocumentDef",
                c => new {
                    DocumentId = c.Int(nullable: false),
                    PolicyId = c.Int(nullable: false),
                    Name = c.String(nullable: false, maxLength: 100),
                    AttachmentTypeCode = c.Int(nullable: false),
                    LogDate = c.DateTime(nullable: false),
                    CreatedDate = c.DateTime(nullable: false),
                    ReferenceId = c.String(),
                })
                .PrimaryKey(t => t.DocumentId)
                .ForeignKey("CaseTemplate.tblPolicy", t => t.PolicyId)
                .Index(t => t.PolicyId);
            
            CreateTable(
                "CaseTemplate.tblXmlDocumentData",
                c => new {
                    DocumentId = c.Int(nullable: false),
                    Data = c.String(nullable: false),
                })
                .PrimaryKey(t => t.DocumentId)
                .ForeignKey("CaseTemplate.tblXmlDocumentDef", t => t.DocumentId)
                .Index(t => t.DocumentId);
            
            CreateTable(
                "CaseTemplate.tblGraphGraphOption",
                c => new {
                    GraphGraphOptionId = c.Int(nullable: false),
                    GraphId = c.Int(nullable: false),
                    GraphOptionId = c.Int(nullable: false),
                    AnnuityId = c.Int(),
                    Value = c.String(maxLength: 100),
                })
                .PrimaryKey(t => t.GraphGraphOptionId)
                .ForeignKey("CaseTemplate.tblGraph", t => t.GraphId)
                .ForeignKey("dbo.tblGraphOption", t => t.GraphOptionId)
                .ForeignKey("CaseTemplate.tblAnnuity", t => t.AnnuityId)
                .Index(t => t.GraphOptionId)
                .Index(t => t.GraphId)
                .Index(t => t.AnnuityId);
            
            CreateTable(
                "CaseTemplate.tblRider",
                c => new {
                    RiderId = c.Int(nullable: false),
                    AnnuityId = c.Int(nullable: false),
                    Name = c.String(nullable: false, maxLength: 50),
                    ClientFactorCode = c.Int(nullable: false),
                    ClientAgeDependentFactor = c.Int(nullable: false),
                })
                .PrimaryKey(t => t.RiderId)
                .ForeignKey("CaseTemplate.tblAnnuity", t => t.AnnuityId)
                .Index(t => t.AnnuityId);
            
            CreateTable(
                "CaseTemplate.tblGenericMetadata",
                c => new {
                    GenericMetadataId = c.Int(nullable: false),
                    PolicyId = c.Int(nullable: false),
                    AnnuityDataCompleted = c.Boolean(nullable: false),
                    AnnuityData = c.String(),
                    CoverageDataCompleted = c.Boolean(nullable: false),
                    CoverageData = c.String(),
                    InsuredDataCompleted = c.Boolean(nullable: false),
                    InsuredData = c.String(),
                    TransactionId = c.Int(nullable: false),
                    CoverageId = c.Int(nullable: false),
                    AnnuityId = c.Int(nullable: false),
                })
                .PrimaryKey(t => t.GenericMetadataId);
            
            CreateTable(
                "CaseTemplate.tblOwner",
                c => new {
                    OwnerId = c.Int(nullable: false),
                    ParticipantId = c.Int(nullable: false),
                })
                .PrimaryKey(t => t.OwnerId)
                .ForeignKey("CaseTemplate.tblParticipant", t => t.ParticipantId)
                .Index(t => t.ParticipantId);
            
            CreateTable(
                "CaseTemplate.tblPortfolioHolder",
                c => new {
                    PortfolioHolderId = c.Int(nullable: false),
                    ParticipantId = c.Int(nullable: false),
                })
                .PrimaryKey(t => t.PortfolioHolderId)
                .ForeignKey("CaseTemplate.tblParticipant", t => t.ParticipantId)
                .Index(t => t.ParticipantId);


            var scriptMigrationHelper = new ScriptMigrationHelper(typeof(Init).Assembly);

            scriptMigrationHelper.MergeScriptsAndAdd(
                "FendeVan.Core.Migrations.Scripts.Common.PolicyProductsInformation.sql",
                "FendeVan.Core.Migrations.Scripts.Common.PopulatePolicyProductGroupCodeAndTypeColumnInCaseTemplate.sql"
            );

            scriptMigrationHelper.AddScript("FendeVan.Core.Migrations.Scripts.Common.PopulateMappingIdentifierColumnInCaseTemplate.sql");
            scriptMigrationHelper.AddScript("FendeVan.Core.Migrations.Scripts.GraphOptions.CopyGraphGraphOptionForCaseTemplate.sql");
            scriptMigrationHelper.AddScript("FendeVan.Core.Migrations.Scripts.Participants.UpdateParticipantWithPortfolioIdForCaseTemplate.sql");

            this.ExecuteScripts(
                Assembly.GetExecutingAssembly(),
                "FendeVan.Core.Migrations.Scripts.EconomicScenario.UpdateHistoricalScenario19702014ToHistoricalScenario1987InCaseTemplate.sql"
            );

            var scriptsDictionary = scriptMigrationHelper.GetScripts();
            foreach (var name in scriptsDictionary.Keys)
            {
                scriptsDictionary.TryGetValue(name, out var sql);
                Sql(sql);
            }

            DropIndex("CaseTemplate.tblGraphGraphOption", "IX_AnnuityId");
            DropForeignKey("CaseTemplate.tblGraphGraphOption", "AnnuityId", "CaseTemplate.tblAnnuity");
            DropForeignKey("CaseTemplate.tblInsured", "ParticipantId", "CaseTemplate.tblParticipant");

            DropColumn("CaseTemplate.tblGraphGraphOption", "AnnuityId");

            DropForeignKey("dbo.tblTemplate", "PolicyId", "CaseTemplate.tblPolicy");
        }

        /// <summary>
        /// ResourceManager(typeof(Init)) looks up resources by this type's full name. Renaming the
        /// class or moving its namespace without its resource file makes the Target lookup throw
        /// MissingManifestResourceException.
        /// </summary>
        private readonly ResourceManager Resources = new System.Resources.ResourceManager(typeof(Init));

        /// <summary>
        /// Entity Framework orders migrations by this id and records it in the migration history
        /// table. Changing it makes an already applied migration look new.
        /// </summary>
        string IMigrationMetadata.Id
        {
            get { return "201708091821101_Init"; }
        }

        /// <summary>
        /// Null means no earlier model snapshot is supplied for this migration.
        /// </summary>
        string IMigrationMetadata.Source
        {
            get { return null; }
        }

        /// <summary>
        /// This is the stored model snapshot from the "Target" resource. Entity Framework compares
        /// it with the current model to detect pending changes, so it has to match the model this
        /// migration leaves behind.
        /// </summary>
        string IMigrationMetadata.Target
        {
            get { return Resources.GetString("Target"); }
        }

        /// <summary>
        /// Drops run in three passes: foreign keys, then indexes, then tables. The database won't
        /// drop a table that a foreign key still references, so every key goes first.
        /// </summary>
        public override void Down()
        {
            DropForeignKey("CaseTemplate.tblPortfolioHolder", "ParticipantId", "CaseTemplate.tblParticipant");
            DropForeignKey("CaseTemplate.tblOwner", "ParticipantId", "CaseTemplate.tblParticipant");
            DropForeignKey("CaseTemplate.tblTransaction", "AnnuityId", "CaseTemplate.tblAnnuity");
            DropForeignKey("CaseTemplate.tblRider", "AnnuityId", "CaseTemplate.tblAnnuity");
            DropForeignKey("CaseTemplate.tblAnnuity", "PolicyId", "CaseTemplate.tblPolicy");
            DropForeignKey("CaseTemplate.tblGraph", "AnnuityId", "CaseTemplate.tblAnnuity");
            DropForeignKey("CaseTemplate.tblGraph", "PolicyId", "CaseTemplate.tblPolicy");
            // This key points at a table in the dbo schema. Only the key is removed;
            // dbo.tblGraphOption, dbo.tblReportOption and dbo.tblInvestmentOption themselves stay
            // in place.
            DropForeignKey("CaseTemplate.tblGraphGraphOption", "GraphOptionId", "dbo.tblGraphOption");
            DropForeignKey("CaseTemplate.tblGraphGraphOption", "GraphId", "CaseTemplate.tblGraph");
            DropForeignKey("CaseTemplate.tblTransaction", "CoverageId", "CaseTemplate.tblCoverage");
            DropForeignKey("CaseTemplate.tblCoverage", "PolicyId", "CaseTemplate.tblPolicy");
            // tblCoverage references itself. That key blocks dropping tblCoverage just like a key
            // from another table, so it is removed here too.
            DropForeignKey("CaseTemplate.tblCoverage", "ParentCoverageId", "CaseTemplate.tblCoverage");
            DropForeignKey("CaseTemplate.tblInsuredCoverage", "InsuredId", "CaseTemplate.tblInsured");
            DropForeignKey("CaseTemplate.tblInsured", "PolicyId", "CaseTemplate.tblPolicy");
            DropForeignKey("CaseTemplate.tblXmlDocumentDef", "PolicyId", "CaseTemplate.tblPolicy");
            DropForeignKey("CaseTemplate.tblXmlDocumentData", "DocumentId", "CaseTemplate.tblXmlDocumentDef");
            DropForeignKey("CaseTemplate.tblTransaction", "PolicyId", "CaseTemplate.tblPolicy");
            DropForeignKey("CaseTemplate.tblReport", "PolicyId", "CaseTemplate.tblPolicy");
            DropForeignKey("CaseTemplate.tblReportReportOption", "ReportOptionId", "dbo.tblReportOption");
            DropForeignKey("CaseTemplate.tblReportReportOption", "ReportId", "CaseTemplate.tblReport");
            DropForeignKey("CaseTemplate.tblReportMetadata", "ReportId", "CaseTemplate.tblReport");
            DropForeignKey("CaseTemplate.tblReportFile", "ReportId", "CaseTemplate.tblReport");
            DropForeignKey("CaseTemplate.tblRate", "PolicyId", "CaseTemplate.tblPolicy");
            DropForeignKey("CaseTemplate.tblRate", "InvestmentOptionId", "dbo.tblInvestmentOption");
            DropForeignKey("CaseTemplate.tblPolicy", "PortfolioId", "CaseTemplate.tblPortfolio");
            DropForeignKey("CaseTemplate.tblPortfolioStatusHistory", "PortfolioId", "CaseTemplate.tblPortfolio");
            DropForeignKey("CaseTemplate.tblPortfolioEApp", "PortfolioId", "CaseTemplate.tblPortfolio");
            DropForeignKey("CaseTemplate.tblPortfolioEApp", "PolicyId", "CaseTemplate.tblPolicy");
            DropForeignKey("CaseTemplate.tblParticipant", "PortfolioId", "CaseTemplate.tblPortfolio");
            DropForeignKey("CaseTemplate.tblPortfolioMetadata", "PortfolioId", "CaseTemplate.tblPortfolio");
            DropForeignKey("CaseTemplate.tblPolicyMetadata", "PolicyId", "CaseTemplate.tblPolicy");
            DropForeignKey("CaseTemplate.tblBinaryDocumentDef", "PolicyId", "CaseTemplate.tblPolicy");
            DropForeignKey("CaseTemplate.tblBinaryDocumentData", "DocumentId", "CaseTemplate.tblBinaryDocumentDef");
            DropForeignKey("CaseTemplate.tblInsured", "ParticipantId", "CaseTemplate.tblParticipant");
            // tblInsuredRelation holds two keys into tblInsured, one for the parent and one for
            // the child. Both must go before tblInsured can be dropped.
            DropForeignKey("CaseTemplate.tblInsuredRelation", "ParentInsuredId", "CaseTemplate.tblInsured");
            DropForeignKey("CaseTemplate.tblInsuredRelation", "ChildInsuredId", "CaseTemplate.tblInsured");
            DropForeignKey("CaseTemplate.tblInsuredAnnuity", "InsuredId", "CaseTemplate.tblInsured");
            DropForeignKey("CaseTemplate.tblInsuredAnnuity", "AnnuityId", "CaseTemplate.tblAnnuity");
            DropForeignKey("CaseTemplate.tblInsuredCoverage", "CoverageId", "CaseTemplate.tblCoverage");
            DropForeignKey("CaseTemplate.tblGraph", "CoverageId", "CaseTemplate.tblCoverage");
            DropForeignKey("CaseTemplate.tblDividendOption", "CoverageId", "CaseTemplate.tblCoverage");
            DropForeignKey("CaseTemplate.tblFundClass", "AnnuityId", "CaseTemplate.tblAnnuity");
            DropForeignKey("CaseTemplate.tblFundClassAssetAllocation", "FundClassId", "CaseTemplate.tblFundClass");
            // The index name is derived from the table and column list, e.g. { "ParticipantId" }
            // gives IX_ParticipantId. Each call must name the same columns the index was created
            // with, or the drop targets an index that doesn't exist.
            DropIndex("CaseTemplate.tblPortfolioHolder", new[] { "ParticipantId" });
            DropIndex("CaseTemplate.tblOwner", new[] { "ParticipantId" });
            DropIndex("CaseTemplate.tblRider", new[] { "AnnuityId" });
            DropIndex("CaseTemplate.tblGraphGraphOption", new[] { "GraphId" });
            DropIndex("CaseTemplate.tblGraphGraphOption", new[] { "GraphOptionId" });
            DropIndex("CaseTemplate.tblXmlDocumentData", new[] { "DocumentId" });
            DropIndex("CaseTemplate.tblXmlDocumentDef", new[] { "PolicyId" });
            DropIndex("CaseTemplate.tblTransaction", new[] { "PolicyId" });
            DropIndex("CaseTemplate.tblTransaction", new[] { "CoverageId" });
            DropIndex("CaseTemplate.tblTransaction", new[] { "AnnuityId" });
            DropIndex("CaseTemplate.tblReportReportOption", new[] { "ReportOptionId" });
            DropIndex("CaseTemplate.tblReportReportOption", new[] { "ReportId" });
            DropIndex("CaseTemplate.tblReportMetadata", new[] { "ReportId" });
            DropIndex("CaseTemplate.tblReportFile", new[] { "ReportId" });
            DropIndex("CaseTemplate.tblReport", new[] { "PolicyId" });
            DropIndex("CaseTemplate.tblRate", new[] { "InvestmentOptionId" });
            DropIndex("CaseTemplate.tblRate", new[] { "PolicyId" });
            DropIndex("CaseTemplate.tblPortfolioStatusHistory", new[] { "PortfolioId" });
            DropIndex("CaseTemplate.tblPortfolioEApp", new[] { "PolicyId" });
            DropIndex("CaseTemplate.tblPortfolioEApp", new[] { "PortfolioId" });
            DropIndex("CaseTemplate.tblPortfolioMetadata", new[] { "PortfolioId" });
            DropIndex("CaseTemplate.tblPolicyMetadata", new[] { "PolicyId" });
            DropIndex("CaseTemplate.tblBinaryDocumentData", new[] { "DocumentId" });
            DropIndex("CaseTemplate.tblBinaryDocumentDef", new[] { "PolicyId" });
            DropIndex("CaseTemplate.tblPolicy", new[] { "PortfolioId" });
            DropIndex("CaseTemplate.tblParticipant", new[] { "PortfolioId" });
            DropIndex("CaseTemplate.tblInsuredRelation", new[] { "ChildInsuredId" });
            DropIndex("CaseTemplate.tblInsuredRelation", new[] { "ParentInsuredId" });
            DropIndex("CaseTemplate.tblInsuredAnnuity", new[] { "AnnuityId" });
            DropIndex("CaseTemplate.tblInsuredAnnuity", new[] { "InsuredId" });
            DropIndex("CaseTemplate.tblInsured", new[] { "ParticipantId" });
            DropIndex("CaseTemplate.tblInsured", new[] { "PolicyId" });
            DropIndex("CaseTemplate.tblInsuredCoverage", new[] { "CoverageId" });
            DropIndex("CaseTemplate.tblInsuredCoverage", new[] { "InsuredId" });
            DropIndex("CaseTemplate.tblDividendOption", new[] { "CoverageId" });
            DropIndex("CaseTemplate.tblCoverage", new[] { "PolicyId" });
            DropIndex("CaseTemplate.tblCoverage", new[] { "ParentCoverageId" });
            DropIndex("CaseTemplate.tblGraph", new[] { "CoverageId" });
            DropIndex("CaseTemplate.tblGraph", new[] { "AnnuityId" });
            DropIndex("CaseTemplate.tblGraph", new[] { "PolicyId" });
            DropIndex("CaseTemplate.tblFundClassAssetAllocation", new[] { "FundClassId" });
            DropIndex("CaseTemplate.tblFundClass", new[] { "AnnuityId" });
            DropIndex("CaseTemplate.tblAnnuity", new[] { "PolicyId" });
            // By this point no foreign keys remain, so tables can be listed in any order, parents
            // included.
            DropTable("CaseTemplate.tblPortfolioHolder");
            DropTable("CaseTemplate.tblOwner");
            // Nothing above drops a key or index on tblGenericMetadata, so removing the table here
            // is the only step it needs.
            DropTable("CaseTemplate.tblGenericMetadata");
            DropTable("CaseTemplate.tblRider");
            DropTable("CaseTemplate.tblGraphGraphOption");
            DropTable("CaseTemplate.tblXmlDocumentData");
            DropTable("CaseTemplate.tblXmlDocumentDef");
            DropTable("CaseTemplate.tblTransaction");
            DropTable("CaseTemplate.tblReportReportOption");
            DropTable("CaseTemplate.tblReportMetadata");
            DropTable("CaseTemplate.tblReportFile");
            DropTable("CaseTemplate.tblReport");
            DropTable("CaseTemplate.tblRate");
            DropTable("CaseTemplate.tblPortfolioStatusHistory");
            DropTable("CaseTemplate.tblPortfolioEApp");
            DropTable("CaseTemplate.tblPortfolioMetadata");
            DropTable("CaseTemplate.tblPortfolio");
            DropTable("CaseTemplate.tblPolicyMetadata");
            DropTable("CaseTemplate.tblBinaryDocumentData");
            DropTable("CaseTemplate.tblBinaryDocumentDef");
            DropTable("CaseTemplate.tblPolicy");
            DropTable("CaseTemplate.tblParticipant");
            DropTable("CaseTemplate.tblInsuredRelation");
            DropTable("CaseTemplate.tblInsuredAnnuity");
            DropTable("CaseTemplate.tblInsured");
            DropTable("CaseTemplate.tblInsuredCoverage");
            DropTable("CaseTemplate.tblDividendOption");
            DropTable("CaseTemplate.tblCoverage");
            DropTable("CaseTemplate.tblGraph");
            DropTable("CaseTemplate.tblFundClassAssetAllocation");
            DropTable("CaseTemplate.tblFundClass");
            DropTable("CaseTemplate.tblAnnuity");
        }
}
}
