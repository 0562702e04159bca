namespace FendeVan.Core.Migrations.Snapshot
{
    using FendeVan.Shared.Infrastructure.Extensions;
    using FendeVan.Shared.Migrations.Helpers;
    using System;
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Reflection;
    
    public sealed partial class Init : DbMigration
    {
        public override void Up()
        {
            // The 2015 migrations' leftovers go first, on the tables they made (the tables below
            // are made anew); RefactorGraph already dropped tblGraphGraphOption's AnnuityId.
            DropForeignKey("dbo.tblTemplate", "PolicyId", "Snapshot.tblPolicy");
            // The 2015 migrations made the tables below in an older form; this base schema makes them
            // anew, so their copies go first, with the keys that refer to them.
            foreach (var key in new[]
            {
                new[] { "Snapshot.tblBinaryDocumentDef", "FK_Snapshot.tblBinaryDocumentDef_Snapshot.tblPolicy_PolicyId" },
                new[] { "Snapshot.tblBinaryDocumentData", "FK_Snapshot.tblBinaryDocumentData_Snapshot.tblBinaryDocumentDef_DocumentId" },
                new[] { "Snapshot.tblCoverage", "FK_Snapshot.tblCoverage_Snapshot.tblCoverage_ParentCoverageId" },
                new[] { "Snapshot.tblCoverage", "FK_Snapshot.tblCoverage_Snapshot.tblPolicy_PolicyId" },
                new[] { "Snapshot.tblCaseTransaction", "FK_Snapshot.tblCaseTransaction_Snapshot.tblCoverage_CoverageId" },
                new[] { "Snapshot.tblInsuredCoverage", "FK_Snapshot.tblInsuredCoverage_Snapshot.tblCoverage_CoverageId" },
                new[] { "Snapshot.tblInsuredCoverage", "FK_Snapshot.tblInsuredCoverage_Snapshot.tblInsured_InsuredId" },
                new[] { "Snapshot.tblInsured", "FK_Snapshot.tblInsured_Snapshot.tblPolicy_PolicyId" },
                new[] { "Snapshot.tblReport", "FK_Snapshot.tblReport_Snapshot.tblPolicy_PolicyId" },
                new[] { "Snapshot.tblReportFile", "FK_Snapshot.tblReportFile_Snapshot.tblReport_ReportId" },
                new[] { "Snapshot.tblReportReportOption", "FK_Snapshot.tblReportReportOption_Snapshot.tblReport_ReportId" },
                new[] { "Snapshot.tblReportReportOption", "FK_Snapshot.tblReportReportOption_dbo.tblReportOption_ReportOptionId" },
                new[] { "Snapshot.tblXmlDocumentDef", "FK_Snapshot.tblXmlDocumentDef_Snapshot.tblPolicy_PolicyId" },
                new[] { "Snapshot.tblXmlDocumentData", "FK_Snapshot.tblXmlDocumentData_Snapshot.tblXmlDocumentDef_DocumentId" },
                new[] { "Snapshot.tblCaseTransaction", "FK_Snapshot.tblCaseTransaction_Snapshot.tblAnnuity_AnnuityId" },
                new[] { "Snapshot.tblAnnuity", "FK_Snapshot.tblAnnuity_Snapshot.tblPolicy_PolicyId" },
                new[] { "Snapshot.tblInsuredAnnuity", "FK_Snapshot.tblInsuredAnnuity_Snapshot.tblAnnuity_AnnuityId" },
                new[] { "Snapshot.tblInsuredAnnuity", "FK_Snapshot.tblInsuredAnnuity_Snapshot.tblInsured_InsuredId" },
                new[] { "Snapshot.tblFundClass", "FK_Snapshot.tblFundClass_Snapshot.tblAnnuity_AnnuityId" },
                new[] { "Snapshot.tblFundClassAssetAllocation", "FK_Snapshot.tblFundClassAssetAllocation_Snapshot.tblFundClass_FundClassId" },
                new[] { "Snapshot.tblGraphGraphOption", "FK_Snapshot.tblGraphGraphOption_dbo.tblGraphOption_GraphOptionId" },
                new[] { "Snapshot.tblOwner", "FK_Snapshot.tblOwner_Snapshot.tblParticipant_ParticipantId" },
                new[] { "Snapshot.tblPortfolioHolder", "FK_Snapshot.tblPortfolioHolder_Snapshot.tblParticipant_ParticipantId" },
                new[] { "Snapshot.tblPortfolio", "FK_Snapshot.tblPortfolio_dbo.tblAgent_AgentId" },
                new[] { "Snapshot.tblPolicy", "FK_Snapshot.tblPolicy_Snapshot.tblPortfolio_PortfolioId" },
                new[] { "Snapshot.tblPortfolioStatusHistory", "FK_Snapshot.tblPortfolioStatusHistory_Snapshot.tblPortfolio_PortfolioId" },
                new[] { "Snapshot.tblPortfolio", "FK_Snapshot.tblPortfolio_dbo.tblBusinessCard_BusinessCardId" },
                new[] { "Snapshot.tblInsured", "FK_Snapshot.tblInsured_Snapshot.tblParticipant_ParticipantId" },
                new[] { "Snapshot.tblParticipant", "FK_Snapshot.tblParticipant_Snapshot.tblPortfolio_PortfolioId" },
                new[] { "Snapshot.tblPortfolioEApp", "FK_Snapshot.tblPortfolioEApp_Snapshot.tblPortfolio_PortfolioId" },
                new[] { "Snapshot.tblPortfolioEApp", "FK_Snapshot.tblPortfolioEApp_Snapshot.tblPolicy_PolicyId" },
                new[] { "Snapshot.tblCaseTransaction", "FK_Snapshot.tblCaseTransaction_Snapshot.tblPolicy_PolicyId" },
                new[] { "Snapshot.tblGraphGraphOption", "FK_Snapshot.tblGraphGraphOption_Snapshot.tblGraph_GraphId" },
                new[] { "Snapshot.tblGraph", "FK_Snapshot.tblGraph_Snapshot.tblPolicy_PolicyId" },
                new[] { "Snapshot.tblGraph", "FK_Snapshot.tblGraph_Snapshot.tblCoverage_CoverageId" },
                new[] { "Snapshot.tblGraph", "FK_Snapshot.tblGraph_Snapshot.tblAnnuity_AnnuityId" },
            })
            {
                DropForeignKey(key[0], key[1]);
            }
            foreach (var table in new[]
            {
                "Snapshot.tblAnnuity", "Snapshot.tblFundClass", "Snapshot.tblFundClassAssetAllocation",
                "Snapshot.tblGraph", "Snapshot.tblCoverage", "Snapshot.tblInsuredCoverage",
                "Snapshot.tblInsured", "Snapshot.tblInsuredAnnuity", "Snapshot.tblParticipant",
                "Snapshot.tblPolicy", "Snapshot.tblBinaryDocumentDef", "Snapshot.tblBinaryDocumentData",
                "Snapshot.tblPortfolio", "Snapshot.tblPortfolioEApp", "Snapshot.tblPortfolioStatusHistory",
                "Snapshot.tblReport", "Snapshot.tblReportFile", "Snapshot.tblReportReportOption",
                "Snapshot.tblXmlDocumentDef", "Snapshot.tblXmlDocumentData", "Snapshot.tblGraphGraphOption",
                "Snapshot.tblOwner", "Snapshot.tblPortfolioHolder",
            })
            {
                DropTable(table);
            }
            CreateTable(
                "Snapshot.tblAnnuity",
                c => new
                    {
                        AnnuityId = c.Int(nullable: false),
                        PolicyId = c.Int(nullable: false),
                        ExchangeMappingIdentifier = c.String(),
                        ParentL1AnnuityId = c.Int(),
                        ParentL2AnnuityId = c.Int(),
                        ParentL3AnnuityId = c.Int(),
                        WeightPercentage = c.Decimal(precision: 18, scale: 2),
                        SumAssured = c.Int(nullable: false),
                        SumAssuredLapseDate = c.Int(),
                        CommencementDate = c.Int(),
                        FundValue = c.Decimal(nullable: false, precision: 19, scale: 4),
                        AllocatedBasePremium = c.Decimal(precision: 19, scale: 4),
                        Load = c.Int(nullable: false),
                        IsRetrenchment = c.Boolean(nullable: false),
                        RetrenchmentId = c.Guid(),
                        // Read by the data scripts below; the 2015 migrations had added them.
                        MappingIdentifier = c.Guid(),
                        EconomicScenarioType = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.AnnuityId)
                .ForeignKey("Snapshot.tblPolicy", t => t.PolicyId)
                .Index(t => t.PolicyId);
            
            CreateTable(
                "Snapshot.tblFundClass",
                c => new
                    {
                        FundClassId = c.Int(nullable: false),
                        Class = c.Int(nullable: false),
                        AnnuityId = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.FundClassId)
                .ForeignKey("Snapshot.tblAnnuity", t => t.AnnuityId)
                .Index(t => t.AnnuityId);
            
            CreateTable(
                "Snapshot.tblFundClassAssetAllocation",
                c => new
                    {
                        FundClassAssetAllocationId = c.Int(nullable: false),
                        FundClassId = c.Int(nullable: false),
                        AssetId = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.FundClassAssetAllocationId)
                .ForeignKey("Snapshot.tblFundClass", t => t.FundClassId)
                .Index(t => t.FundClassId);
            
            CreateTable(
                "Snapshot.tblGraph",
                c => new
                    {
                        GraphId = c.Int(nullable: false),
                        CoverageId = c.Int(nullable: false),
                        PolicyId = c.Int(nullable: false),
                        AnnuityId = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.GraphId)
                .ForeignKey("Snapshot.tblCoverage", t => t.CoverageId)
                .ForeignKey("Snapshot.tblPolicy", t => t.PolicyId)
                .ForeignKey("Snapshot.tblAnnuity", t => t.AnnuityId)
                .Index(t => t.PolicyId)
                .Index(t => t.AnnuityId)
                .Index(t => t.CoverageId);
            
            CreateTable(
                "Snapshot.tblCoverage",
                c => new
                    {
                        CoverageId = c.Int(nullable: false),
                        ParentCoverageId = c.Int(nullable: false),
                        PolicyId = c.Int(nullable: false),
                        InterestId = c.Int(nullable: false),
                        ProductExtensionId = c.Int(nullable: false),
                        ProductGroupCode = c.String(maxLength: 50),
                        ProductType = c.Int(nullable: false),
                        ExchangeMappingIdentifier = c.String(),
                        CoverPeriod = c.Int(nullable: false),
                        ProratisationPremium = c.Boolean(nullable: false),
                        ProratisationBenefit = c.Boolean(nullable: false),
                        PaymentMode = c.Int(nullable: false),
                        RestitutionMode = c.Int(nullable: false),
                        BenefitIncreaseMode = c.Int(nullable: false),
                        IncreasePercentage = c.Int(nullable: false),
                        IncreaseValue = c.Int(nullable: false),
                        IncreaseType = c.Int(nullable: false),
                        IncreasePremium = c.Int(nullable: false),
                        IncreasePremiumType = c.Int(nullable: false),
                        ValidFrom = c.Int(nullable: false),
                        ValidTo = c.Int(),
                        RetirementAge = c.Int(),
                        IsRetrenchment = c.Boolean(nullable: false),
                        RetrenchmentFundMode = c.Int(nullable: false),
                        RetrenchmentId = c.Guid(),
                        EstimatedTerminationDate = c.Int(),
                        ActualTerminationDate = c.Int(),
                        // Read by the data scripts below; the 2015 migrations had added it.
                        MappingIdentifier = c.Guid(),
                    })
                .PrimaryKey(t => t.CoverageId)
                .ForeignKey("Snapshot.tblCoverage", t => t.ParentCoverageId)
                .ForeignKey("Snapshot.tblPolicy", t => t.PolicyId)
                .Index(t => t.ParentCoverageId)
                .Index(t => t.PolicyId);
            
            CreateTable(
                "Snapshot.tblDividendOption",
                c => new
                    {
                        DividendOptionId = c.Int(nullable: false),
                        AccumulatedDividendId = c.Int(nullable: false),
                        CoverageId = c.Int(nullable: false),
                        DividendOptionPosition = c.Int(nullable: false),
                        DividendInterval = c.Decimal(nullable: false, precision: 18, scale: 2),
                        AmountPerThousand = c.Decimal(nullable: false, precision: 18, scale: 2),
                        StartingBonusUsed = c.Boolean(nullable: false),
                        DividendStartYear = c.Int(nullable: false),
                        DividendEndYear = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.DividendOptionId)
                .ForeignKey("Snapshot.tblCoverage", t => t.CoverageId)
                .Index(t => t.CoverageId);
            
            CreateTable(
                "Snapshot.tblInsuredCoverage",
                c => new
                    {
                        InsuredId = c.Int(nullable: false),
                        CoverageId = c.Int(nullable: false),
                        InsuredType = c.Byte(nullable: false),
                    })
                .PrimaryKey(t => new { t.InsuredId, t.CoverageId, t.InsuredType })
                .ForeignKey("Snapshot.tblCoverage", t => t.CoverageId)
                .ForeignKey("Snapshot.tblInsured", t => t.InsuredId)
                .Index(t => t.InsuredId)
                .Index(t => t.CoverageId);
            
            CreateTable(
                "Snapshot.tblInsured",
                c => new
                    {
                        InsuredId = c.Int(nullable: false),
                        ParticipantId = c.Int(nullable: false),
                        PolicyId = c.Int(nullable: false),
                        CategoryClass = c.Int(nullable: false),
                        IsSmoker = c.Boolean(nullable: false),
                        IsOccupational = c.Boolean(nullable: false),
                        OccupationSection = c.Int(nullable: false),
                        AverageAnnualIncome = c.Decimal(nullable: false, precision: 19, scale: 4),
                        DisabilitySchedule = c.Decimal(nullable: false, precision: 19, scale: 4),
                        HazardGroup = c.Byte(nullable: false),
                        IndexationPercentage = c.Boolean(nullable: false),
                        IndexationCessation = c.Boolean(nullable: false),
                        PremiumIncreasePercentage = c.Int(nullable: false),
                        CommencementDate = c.Int(nullable: false),
                        LastIndexedDate = c.Int(nullable: false),
                        CessationDate = c.Int(nullable: false),
                        RetireAge = c.Int(nullable: false),
                        Functionary = c.Guid(nullable: false),
                        // Read by the data scripts below; the 2015 migrations had added it.
                        MappingIdentifier = c.Guid(),
                    })
                .PrimaryKey(t => t.InsuredId)
                .ForeignKey("Snapshot.tblParticipant", t => t.ParticipantId)
                .ForeignKey("Snapshot.tblPolicy", t => t.PolicyId)
                .Index(t => t.PolicyId)
                .Index(t => t.ParticipantId);
            
            CreateTable(
                "Snapshot.tblInsuredAnnuity",
                c => new
                    {
                        InsuredId = c.Int(nullable: false),
                        AnnuityId = c.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.InsuredId, t.AnnuityId })
                .ForeignKey("Snapshot.tblAnnuity", t => t.AnnuityId)
                .ForeignKey("Snapshot.tblInsured", t => t.InsuredId)
                .Index(t => t.InsuredId)
                .Index(t => t.AnnuityId);
            
            CreateTable(
                "Snapshot.tblInsuredRelation",
                c => new
                    {
                        ParentInsuredId = c.Int(nullable: false),
                        ChildInsuredId = c.Int(nullable: false),
                        InsuredRelationType = c.Byte(nullable: false),
                    })
                .PrimaryKey(t => new { t.ParentInsuredId, t.ChildInsuredId, t.InsuredRelationType })
                .ForeignKey("Snapshot.tblInsured", t => t.ChildInsuredId)
                .ForeignKey("Snapshot.tblInsured", t => t.ParentInsuredId)
                .Index(t => t.ParentInsuredId)
                .Index(t => t.ChildInsuredId);
            
            CreateTable(
                "Snapshot.tblParticipant",
                c => new
                    {
                        ParticipantId = c.Int(nullable: false),
                        PortfolioId = c.Int(nullable: false),
                        Code = c.String(maxLength: 50),
                        Firstname = c.String(maxLength: 50),
                        Lastname = c.String(maxLength: 1),
                        Male = c.Boolean(nullable: false),
                        Birthdate = c.Int(nullable: false),
                        IdentityFire = c.String(maxLength: 16),
                        IdentityCompany = c.String(maxLength: 16),
                        Category = c.String(maxLength: 50),
                        CategoryClass = c.Int(nullable: false),
                        ClientReferenceId = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.ParticipantId)
                .ForeignKey("Snapshot.tblPortfolio", t => t.PortfolioId)
                .Index(t => t.PortfolioId);
            
            CreateTable(
                "Snapshot.tblPolicy",
                c => new
                    {
                        PolicyId = c.Int(nullable: false),
                        PortfolioId = c.Int(nullable: false),
                        PolicyNumber = c.String(maxLength: 50),
                        ExchangeMappingIdentifier = c.String(maxLength: 255),
                        ChecksumLink = c.Boolean(nullable: false),
                        Timestamp = c.DateTime(nullable: false, precision: 0),
                        ProductCode = c.String(maxLength: 20),
                        T0 = c.Int(nullable: false),
                        NumberOfSettlements = c.Int(nullable: false),
                        FundValueEstimated = c.Decimal(nullable: false, precision: 18, scale: 2),
                        IsEstimatedFundValue = c.Boolean(nullable: false),
                        Sensitised = c.Int(nullable: false),
                        LockForageDate = c.Int(nullable: false),
                        ProjectedMaturityDate = c.Int(nullable: false),
                        LockDate = c.DateTime(nullable: false, precision: 0),
                        CurrentDate = c.DateTime(nullable: false, precision: 0),
                        ValDate = c.DateTime(nullable: false, precision: 0),
                        RecalculationDate = c.Int(),
                        ReceivedDate = c.Int(),
                        PaymentDate = c.Int(),
                        ActivationDate = c.Int(),
                        CreationDate = c.Int(),
                        RuleDate = c.Int(),
                        ApplicationDate = c.Int(),
                        Unitized = c.Boolean(nullable: false),
                        Linked = c.Boolean(nullable: false),
                        RefNumber = c.String(maxLength: 50),
                        DeclineReason = c.String(maxLength: 255),
                        InsuredSameAsHolder = c.Boolean(nullable: false),
                        EndOfRisk = c.Int(nullable: false),
                        LastPremiumReceipt = c.Int(nullable: false),
                        LastBonusPremiumReceipt = c.Int(nullable: false),
                        PolicyId1 = c.Int(),
                        PortfolioId1 = c.Int(),
                        // Read by the data scripts below; the 2015 migrations had added them.
                        PolicyProductCode = c.String(nullable: false, maxLength: 50),
                        PolicyProductType = c.Int(nullable: false),
                        PolicyProductGroupCode = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.PolicyId)
                .ForeignKey("Snapshot.tblPortfolio", t => t.PortfolioId)
                .Index(t => t.PortfolioId);
            
            CreateTable(
                "Snapshot.tblBinaryDocumentDef",
                c => new
                    {
                        DocumentId = c.Int(nullable: false),
                        PolicyId = c.Int(nullable: false),
                        Name = c.String(nullable: false, maxLength: 100),
                        NameOfDataFile = c.Int(nullable: false),
                        Description = c.String(nullable: false, maxLength: 200),
                        DataLength = c.Int(nullable: false),
                        WhenCreated = c.DateTime(nullable: false, precision: 0),
                        WhenModified = c.DateTime(nullable: false, precision: 0),
                        Path = c.String(),
                    })
                .PrimaryKey(t => t.DocumentId)
                .ForeignKey("Snapshot.tblPolicy", t => t.PolicyId)
                .Index(t => t.PolicyId);
            
            CreateTable(
                "Snapshot.tblBinaryDocumentData",
                c => new
                    {
                        DocumentId = c.Int(nullable: false),
                        Data = c.Binary(nullable: false),
                    })
                .PrimaryKey(t => t.DocumentId)
                .ForeignKey("Snapshot.tblBinaryDocumentDef", t => t.DocumentId)
                .Index(t => t.DocumentId);
            
            CreateTable(
                "Snapshot.tblPolicyMetadata",
                c => new
                    {
                        PolicyMetadataId = c.Int(nullable: false),
                        PolicyId = c.Int(nullable: false),
                        Year = c.Int(nullable: false),
                        MappedToHistoricalScenario = c.Boolean(nullable: false),
                        MetadataKey = c.String(),
                        MetadataValue = c.String(),
                        MetadataGroup = c.String(),
                    })
                .PrimaryKey(t => t.PolicyMetadataId)
                .ForeignKey("Snapshot.tblPolicy", t => t.PolicyId)
                .Index(t => t.PolicyId);
            
            CreateTable(
                "Snapshot.tblPortfolio",
                c => new
                    {
                        PortfolioId = c.Int(nullable: false),
                        ProductGroup = c.Int(nullable: false),
                        ProductType = c.Int(nullable: false),
                        Scope = c.Int(nullable: false),
                        Code = c.String(maxLength: 50),
                        ExchangeMappingIdentifier = c.String(maxLength: 255),
                        FundCode = c.Int(nullable: false),
                        UsePremiumForInvestmentOption = c.Boolean(nullable: false),
                        Modified = c.DateTime(nullable: false, precision: 0),
                        FactsheetModified = c.DateTime(precision: 0),
                        BuildingConstructionModified = c.DateTime(precision: 0),
                        DividendModified = c.DateTime(nullable: false, precision: 0),
                    })
                .PrimaryKey(t => t.PortfolioId);
            
            CreateTable(
                "Snapshot.tblPortfolioMetadata",
                c => new
                    {
                        PortfolioMetadataId = c.Int(nullable: false),
                        PortfolioId = c.Int(nullable: false),
                        Year = c.Int(nullable: false),
                        MappedToHistoricalScenario = c.Boolean(nullable: false),
                        MetadataKey = c.String(),
                        MetadataValue = c.String(),
                        MetadataGroup = c.String(),
                    })
                .PrimaryKey(t => t.PortfolioMetadataId)
                .ForeignKey("Snapshot.tblPortfolio", t => t.PortfolioId)
                .Index(t => t.PortfolioId);
            
            CreateTable(
                "Snapshot.tblPortfolioEApp",
                c => new
                    {
                        PortfolioEAppId = c.Int(nullable: false),
                        PolicyId = c.Int(nullable: false),
                        PortfolioId = c.Int(nullable: false),
                        EvaluationTransactionId = c.Int(),
                    })
                .PrimaryKey(t => t.PortfolioEAppId)
                .ForeignKey("Snapshot.tblPolicy", t => t.PolicyId)
                .ForeignKey("Snapshot.tblPortfolio", t => t.PortfolioId)
                .Index(t => t.PortfolioId)
                .Index(t => t.PolicyId);
            
            CreateTable(
                "Snapshot.tblPortfolioStatusHistory",
                c => new
                    {
                        PortfolioStatusHistoryId = c.Int(nullable: false),
                        PortfolioId = c.Int(nullable: false),
                        AsAtDate = c.DateTime(nullable: false, precision: 0),
                        StatusCode = c.Int(nullable: false),
                        ReasonCode = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.PortfolioStatusHistoryId)
                .ForeignKey("Snapshot.tblPortfolio", t => t.PortfolioId)
                .Index(t => t.PortfolioId);
            
            CreateTable(
                "Snapshot.tblRate",
                c => new
                    {
                        InterestRateId = c.Int(nullable: false),
                        InvestmentOptionId = c.Int(nullable: false),
                        PolicyId = c.Int(nullable: false),
                        Year = c.Int(nullable: false),
                        Rate = c.Decimal(nullable: false, precision: 19, scale: 4),
                        Counter = c.Int(nullable: false),
                        IsRetrenchment = c.Boolean(nullable: false),
                        RetrenchmentId = c.Guid(nullable: false),
                        RetrenchmentModeId = c.Int(nullable: false),
                        RetrenchmentLink = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.InterestRateId)
                .ForeignKey("dbo.tblInvestmentOption", t => t.InvestmentOptionId)
                .ForeignKey("Snapshot.tblPolicy", t => t.PolicyId)
                .Index(t => t.PolicyId)
                .Index(t => t.InvestmentOptionId);
            
            CreateTable(
                "Snapshot.tblReport",
                c => new
                    {
                        ReportId = c.Int(nullable: false),
                        PolicyId = c.Int(nullable: false),
                        IsLocked = c.Boolean(nullable: false),
                        IsUnitized = c.Boolean(nullable: false),
                        Name = c.String(maxLength: 100),
                        Year = c.Int(nullable: false),
                        Element = c.Int(nullable: false),
                        Instance = c.Int(nullable: false),
                        StatusId = c.Int(nullable: false),
                        PortfolioDataJson = c.String(),
                    })
                .PrimaryKey(t => t.ReportId)
                .ForeignKey("Snapshot.tblPolicy", t => t.PolicyId)
                .Index(t => t.PolicyId);
            
            CreateTable(
                "Snapshot.tblReportFile",
                c => new
                    {
                        ReportFileId = c.Int(nullable: false),
                        ReportId = c.Int(nullable: false),
                        HasError = c.Boolean(nullable: false),
                        CultureName = c.String(nullable: false),
                        XsltFileName = c.String(),
                        FileName = c.Int(nullable: false),
                        Data = c.Binary(nullable: false),
                    })
                .PrimaryKey(t => t.ReportFileId)
                .ForeignKey("Snapshot.tblReport", t => t.ReportId)
                .Index(t => t.ReportId);
            
            CreateTable(
                "Snapshot.tblReportMetadata",
                c => new
                    {
                        ReportMetadataId = c.Int(nullable: false),
                        ReportId = c.Int(nullable: false),
                        Year = c.Int(nullable: false),
                        IsLocked = c.Boolean(nullable: false),
                        ProcessType = c.String(),
                        Profile = c.String(),
                        ProcessVersion = c.String(),
                    })
                .PrimaryKey(t => t.ReportMetadataId)
                .ForeignKey("Snapshot.tblReport", t => t.ReportId)
                .Index(t => t.ReportId);
            
            CreateTable(
                "Snapshot.tblReportReportOption",
                c => new
                    {
                        ReportReportOptionId = c.Int(nullable: false),
                        ReportId = c.Int(nullable: false),
                        ReportOptionId = c.Int(nullable: false),
                        Active = c.String(),
                    })
                .PrimaryKey(t => t.ReportReportOptionId)
                .ForeignKey("Snapshot.tblReport", t => t.ReportId)
                .ForeignKey("dbo.tblReportOption", t => t.ReportOptionId)
                .Index(t => t.ReportId)
                .Index(t => t.ReportOptionId);
            
            CreateTable(
                "Snapshot.tblTransaction",
                c => new
                    {
                        CaseTransactionId = c.Int(nullable: false),
                        PolicyId = c.Int(nullable: false),
                        IsLinked = c.Boolean(nullable: false),
                        TransactionId = c.Int(nullable: false),
                        ExecutionDate = c.Int(),
                        CommissionType = c.Byte(),
                        Timestamp = c.Int(),
                        Amount = c.Decimal(precision: 19, scale: 4),
                        CoverageId = c.Int(),
                        AnnuityId = c.Int(),
                        PaymentMode = c.Int(),
                        AccountFrom = c.Int(),
                        AccountTo = c.Int(),
                        GrossPercentage = c.Decimal(precision: 5, scale: 2),
                        Interest = c.Decimal(precision: 19, scale: 4),
                        InvestmentOptionId = c.Int(),
                        ValidToDate = c.Int(),
                        Breakeven = c.Boolean(),
                        TerminationReason = c.Int(),
                        ComponentName = c.String(),
                        XmlId = c.Guid(nullable: false),
                    })
                .PrimaryKey(t => t.CaseTransactionId)
                .ForeignKey("Snapshot.tblPolicy", t => t.PolicyId)
                .ForeignKey("Snapshot.tblCoverage", t => t.CoverageId)
                .ForeignKey("Snapshot.tblAnnuity", t => t.AnnuityId)
                .Index(t => t.PolicyId)
                .Index(t => t.CoverageId)
                .Index(t => t.AnnuityId);
            
            CreateTable(
                "Snapshot.tblXmlDocumentDef",
                c => new
                    {
                        DocumentId = c.Int(nullable: false),
                        PolicyId = c.Int(nullable: false),
                        Name = c.String(nullable: false, maxLength: 100),
                        Path = c.String(),
                        WhenCreated = c.DateTime(nullable: false, precision: 0),
                        WhenModified = c.DateTime(nullable: false, precision: 0),
                        CpiCalculation = c.String(),
                    })
                .PrimaryKey(t => t.DocumentId)
                .ForeignKey("Snapshot.tblPolicy", t => t.PolicyId)
                .Index(t => t.PolicyId);
            
            CreateTable(
                "Snapshot.tblXmlDocumentData",
                c => new
                    {
                        DocumentId = c.Int(nullable: false),
                        Data = c.String(nullable: false),
                    })
                .PrimaryKey(t => t.DocumentId)
                .ForeignKey("Snapshot.tblXmlDocumentDef", t => t.DocumentId)
                .Index(t => t.DocumentId);
            
            CreateTable(
                "Snapshot.tblGraphGraphOption",
                c => new
                    {
                        GraphGraphOptionId = c.Int(nullable: false),
                        GraphId = c.Int(nullable: false),
                        GraphOptionId = c.Int(nullable: false),
                        // Read by the data scripts below; the 2015 migrations had added it.
                        Value = c.String(),
                    })
                .PrimaryKey(t => t.GraphGraphOptionId)
                .ForeignKey("Snapshot.tblGraph", t => t.GraphId)
                .ForeignKey("dbo.tblGraphOption", t => t.GraphOptionId)
                .Index(t => t.GraphOptionId)
                .Index(t => t.GraphId);
            
            CreateTable(
                "Snapshot.tblRider",
                c => new
                    {
                        RiderId = c.Int(nullable: false),
                        AnnuityId = c.Int(nullable: false),
                        Label = c.String(nullable: false),
                        Type = c.Int(nullable: false),
                        MaxAmount = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.RiderId)
                .ForeignKey("Snapshot.tblAnnuity", t => t.AnnuityId)
                .Index(t => t.AnnuityId);
            
            CreateTable(
                "Snapshot.tblGenericMetadata",
                c => new
                    {
                        GenericMetadataId = c.Int(nullable: false),
                        EntityId = c.Int(nullable: false),
                        Entity = c.String(maxLength: 100),
                        Year = c.Int(nullable: false),
                        MappedToHistoricalScenario = c.Boolean(nullable: false),
                        MetadataKey = c.String(),
                        MetadataValue = c.String(),
                        MetadataGroup = c.String(),
                    })
                .PrimaryKey(t => t.GenericMetadataId);
            
            CreateTable(
                "Snapshot.tblOwner",
                c => new
                    {
                        OwnerId = c.Int(nullable: false),
                        ParticipantId = c.Int(nullable: false),
                        PolicyId = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.OwnerId)
                .ForeignKey("Snapshot.tblParticipant", t => t.ParticipantId)
                .Index(t => t.ParticipantId);
            
            CreateTable(
                "Snapshot.tblPortfolioHolder",
                c => new
                    {
                        PortfolioHolderId = c.Int(nullable: false),
                        ParticipantId = c.Int(nullable: false),
                        PortfolioId = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.PortfolioHolderId)
                .ForeignKey("Snapshot.tblParticipant", t => t.ParticipantId)
                .Index(t => t.ParticipantId);
            
            ScriptMigrationHelper migrationHelper = new ScriptMigrationHelper(typeof(Init).Assembly);
            string sqlPolicyProducts = "FendeVan.Core.Migrations.Scripts.Common.PolicyProductsInformation.sql";
            migrationHelper.MergeScriptsAndAdd(new string[]
            {
                sqlPolicyProducts,
                "FendeVan.Core.Migrations.Scripts.Common.PopulatePolicyProductGroupCodeAndTypeColumnInSnapshot.sql"
            });
            migrationHelper.AddScript("FendeVan.Core.Migrations.Scripts.Common.PopulateMappingIdentifierColumnInSnapshot.sql");
            migrationHelper.AddScript("FendeVan.Core.Migrations.Scripts.GraphOptions.CopyGraphGraphOptionForSnapshot.sql");
            migrationHelper.AddScript("FendeVan.Core.Migrations.Scripts.Participants.UpdateParticipantWithPortfolioIdForSnapshot.sql");
            this.ExecuteScripts(Assembly.GetExecutingAssembly(), "FendeVan.Core.Migrations.Scripts.EconomicScenario.UpdateHistoricalScenario19702014ToHistoricalScenario1987InSnapshot.sql");
            var scripts = migrationHelper.GetScripts();
            foreach (var sqlScript in scripts.Keys)
            {
                scripts.TryGetValue(sqlScript, out var script);
                Sql(script);
            }
        }

        /// <summary>
        /// Reverses the initial Snapshot setup. The order is fixed by SQL Server: a table cannot be
        /// dropped while a foreign key still points at it. So every foreign key goes first, then
        /// the indexes on the key columns, then the tables.
        /// </summary>
        public override void Down()
        {
            // Each constraint is found by the default name built from dependent table, column and
            // principal table. These three arguments must match what Up created, or the drop fails
            // and the rollback stops.
            DropForeignKey("Snapshot.tblPortfolioHolder", "ParticipantId", "Snapshot.tblParticipant");
            DropForeignKey("Snapshot.tblOwner", "ParticipantId", "Snapshot.tblParticipant");
            DropForeignKey("Snapshot.tblTransaction", "AnnuityId", "Snapshot.tblAnnuity");
            DropForeignKey("Snapshot.tblRider", "AnnuityId", "Snapshot.tblAnnuity");
            DropForeignKey("Snapshot.tblAnnuity", "PolicyId", "Snapshot.tblPolicy");
            DropForeignKey("Snapshot.tblGraph", "AnnuityId", "Snapshot.tblAnnuity");
            DropForeignKey("Snapshot.tblGraph", "PolicyId", "Snapshot.tblPolicy");
            // This link points into dbo rather than Snapshot. Only the link is dropped here;
            // tblGraphOption, tblReportOption and tblInvestmentOption stay, since no DropTable
            // below names them.
            DropForeignKey("Snapshot.tblGraphGraphOption", "GraphOptionId", "dbo.tblGraphOption");
            DropForeignKey("Snapshot.tblGraphGraphOption", "GraphId", "Snapshot.tblGraph");
            DropForeignKey("Snapshot.tblTransaction", "CoverageId", "Snapshot.tblCoverage");
            DropForeignKey("Snapshot.tblCoverage", "PolicyId", "Snapshot.tblPolicy");
            // tblCoverage refers to itself through ParentCoverageId. The table cannot be dropped
            // until this self-link is gone.
            DropForeignKey("Snapshot.tblCoverage", "ParentCoverageId", "Snapshot.tblCoverage");
            DropForeignKey("Snapshot.tblInsuredCoverage", "InsuredId", "Snapshot.tblInsured");
            DropForeignKey("Snapshot.tblInsured", "PolicyId", "Snapshot.tblPolicy");
            DropForeignKey("Snapshot.tblXmlDocumentDef", "PolicyId", "Snapshot.tblPolicy");
            DropForeignKey("Snapshot.tblXmlDocumentData", "DocumentId", "Snapshot.tblXmlDocumentDef");
            // tblTransaction holds three links, to policy, coverage and annuity (see also 45 and
            // 52). All three must be gone before its DropTable.
            DropForeignKey("Snapshot.tblTransaction", "PolicyId", "Snapshot.tblPolicy");
            DropForeignKey("Snapshot.tblReport", "PolicyId", "Snapshot.tblPolicy");
            DropForeignKey("Snapshot.tblReportReportOption", "ReportOptionId", "dbo.tblReportOption");
            DropForeignKey("Snapshot.tblReportReportOption", "ReportId", "Snapshot.tblReport");
            DropForeignKey("Snapshot.tblReportMetadata", "ReportId", "Snapshot.tblReport");
            DropForeignKey("Snapshot.tblReportFile", "ReportId", "Snapshot.tblReport");
            DropForeignKey("Snapshot.tblRate", "PolicyId", "Snapshot.tblPolicy");
            DropForeignKey("Snapshot.tblRate", "InvestmentOptionId", "dbo.tblInvestmentOption");
            DropForeignKey("Snapshot.tblPolicy", "PortfolioId", "Snapshot.tblPortfolio");
            DropForeignKey("Snapshot.tblPortfolioStatusHistory", "PortfolioId", "Snapshot.tblPortfolio");
            DropForeignKey("Snapshot.tblPortfolioEApp", "PortfolioId", "Snapshot.tblPortfolio");
            DropForeignKey("Snapshot.tblPortfolioEApp", "PolicyId", "Snapshot.tblPolicy");
            DropForeignKey("Snapshot.tblParticipant", "PortfolioId", "Snapshot.tblPortfolio");
            DropForeignKey("Snapshot.tblPortfolioMetadata", "PortfolioId", "Snapshot.tblPortfolio");
            DropForeignKey("Snapshot.tblPolicyMetadata", "PolicyId", "Snapshot.tblPolicy");
            DropForeignKey("Snapshot.tblBinaryDocumentDef", "PolicyId", "Snapshot.tblPolicy");
            DropForeignKey("Snapshot.tblBinaryDocumentData", "DocumentId", "Snapshot.tblBinaryDocumentDef");
            DropForeignKey("Snapshot.tblInsured", "ParticipantId", "Snapshot.tblParticipant");
            // tblInsuredRelation links to tblInsured twice, as parent and as child. Both links
            // have to be dropped.
            DropForeignKey("Snapshot.tblInsuredRelation", "ParentInsuredId", "Snapshot.tblInsured");
            DropForeignKey("Snapshot.tblInsuredRelation", "ChildInsuredId", "Snapshot.tblInsured");
            DropForeignKey("Snapshot.tblInsuredAnnuity", "InsuredId", "Snapshot.tblInsured");
            DropForeignKey("Snapshot.tblInsuredAnnuity", "AnnuityId", "Snapshot.tblAnnuity");
            DropForeignKey("Snapshot.tblInsuredCoverage", "CoverageId", "Snapshot.tblCoverage");
            DropForeignKey("Snapshot.tblGraph", "CoverageId", "Snapshot.tblCoverage");
            DropForeignKey("Snapshot.tblDividendOption", "CoverageId", "Snapshot.tblCoverage");
            DropForeignKey("Snapshot.tblFundClass", "AnnuityId", "Snapshot.tblAnnuity");
            DropForeignKey("Snapshot.tblFundClassAssetAllocation", "FundClassId", "Snapshot.tblFundClass");
            // Each index dropped here sits on a foreign key column whose link was removed above.
            // An index is named from its columns, so the column list must match the one used when
            // it was created.
            DropIndex("Snapshot.tblPortfolioHolder", new[] { "ParticipantId" });
            DropIndex("Snapshot.tblOwner", new[] { "ParticipantId" });
            DropIndex("Snapshot.tblRider", new[] { "AnnuityId" });
            DropIndex("Snapshot.tblGraphGraphOption", new[] { "GraphId" });
            DropIndex("Snapshot.tblGraphGraphOption", new[] { "GraphOptionId" });
            DropIndex("Snapshot.tblXmlDocumentData", new[] { "DocumentId" });
            DropIndex("Snapshot.tblXmlDocumentDef", new[] { "PolicyId" });
            DropIndex("Snapshot.tblTransaction", new[] { "PolicyId" });
            DropIndex("Snapshot.tblTransaction", new[] { "CoverageId" });
            DropIndex("Snapshot.tblTransaction", new[] { "AnnuityId" });
            DropIndex("Snapshot.tblReportReportOption", new[] { "ReportOptionId" });
            DropIndex("Snapshot.tblReportReportOption", new[] { "ReportId" });
            DropIndex("Snapshot.tblReportMetadata", new[] { "ReportId" });
            DropIndex("Snapshot.tblReportFile", new[] { "ReportId" });
            DropIndex("Snapshot.tblReport", new[] { "PolicyId" });
            DropIndex("Snapshot.tblRate", new[] { "InvestmentOptionId" });
            DropIndex("Snapshot.tblRate", new[] { "PolicyId" });
            DropIndex("Snapshot.tblPortfolioStatusHistory", new[] { "PortfolioId" });
            DropIndex("Snapshot.tblPortfolioEApp", new[] { "PolicyId" });
            DropIndex("Snapshot.tblPortfolioEApp", new[] { "PortfolioId" });
            DropIndex("Snapshot.tblPortfolioMetadata", new[] { "PortfolioId" });
            DropIndex("Snapshot.tblPolicyMetadata", new[] { "PolicyId" });
            DropIndex("Snapshot.tblBinaryDocumentData", new[] { "DocumentId" });
            DropIndex("Snapshot.tblBinaryDocumentDef", new[] { "PolicyId" });
            DropIndex("Snapshot.tblPolicy", new[] { "PortfolioId" });
            DropIndex("Snapshot.tblParticipant", new[] { "PortfolioId" });
            DropIndex("Snapshot.tblInsuredRelation", new[] { "ChildInsuredId" });
            DropIndex("Snapshot.tblInsuredRelation", new[] { "ParentInsuredId" });
            DropIndex("Snapshot.tblInsuredAnnuity", new[] { "AnnuityId" });
            DropIndex("Snapshot.tblInsuredAnnuity", new[] { "InsuredId" });
            DropIndex("Snapshot.tblInsured", new[] { "ParticipantId" });
            DropIndex("Snapshot.tblInsured", new[] { "PolicyId" });
            DropIndex("Snapshot.tblInsuredCoverage", new[] { "CoverageId" });
            DropIndex("Snapshot.tblInsuredCoverage", new[] { "InsuredId" });
            DropIndex("Snapshot.tblDividendOption", new[] { "CoverageId" });
            DropIndex("Snapshot.tblCoverage", new[] { "PolicyId" });
            DropIndex("Snapshot.tblCoverage", new[] { "ParentCoverageId" });
            DropIndex("Snapshot.tblGraph", new[] { "CoverageId" });
            DropIndex("Snapshot.tblGraph", new[] { "AnnuityId" });
            DropIndex("Snapshot.tblGraph", new[] { "PolicyId" });
            DropIndex("Snapshot.tblFundClassAssetAllocation", new[] { "FundClassId" });
            DropIndex("Snapshot.tblFundClass", new[] { "AnnuityId" });
            DropIndex("Snapshot.tblAnnuity", new[] { "PolicyId" });
            // By this point no foreign key is left between these tables, so the order of the drops
            // below no longer matters. A new Snapshot table with a link must still have that link
            // dropped in the block above, not here.
            DropTable("Snapshot.tblPortfolioHolder");
            DropTable("Snapshot.tblOwner");
            // tblGenericMetadata has no links or indexes removed above, so it is dropped with
            // nothing before it.
            DropTable("Snapshot.tblGenericMetadata");
            DropTable("Snapshot.tblRider");
            DropTable("Snapshot.tblGraphGraphOption");
            DropTable("Snapshot.tblXmlDocumentData");
            DropTable("Snapshot.tblXmlDocumentDef");
            DropTable("Snapshot.tblTransaction");
            DropTable("Snapshot.tblReportReportOption");
            DropTable("Snapshot.tblReportMetadata");
            DropTable("Snapshot.tblReportFile");
            DropTable("Snapshot.tblReport");
            DropTable("Snapshot.tblRate");
            DropTable("Snapshot.tblPortfolioStatusHistory");
            DropTable("Snapshot.tblPortfolioEApp");
            DropTable("Snapshot.tblPortfolioMetadata");
            DropTable("Snapshot.tblPortfolio");
            DropTable("Snapshot.tblPolicyMetadata");
            DropTable("Snapshot.tblBinaryDocumentData");
            DropTable("Snapshot.tblBinaryDocumentDef");
            DropTable("Snapshot.tblPolicy");
            DropTable("Snapshot.tblParticipant");
            DropTable("Snapshot.tblInsuredRelation");
            DropTable("Snapshot.tblInsuredAnnuity");
            DropTable("Snapshot.tblInsured");
            DropTable("Snapshot.tblInsuredCoverage");
            DropTable("Snapshot.tblDividendOption");
            DropTable("Snapshot.tblCoverage");
            DropTable("Snapshot.tblGraph");
            DropTable("Snapshot.tblFundClassAssetAllocation");
            DropTable("Snapshot.tblFundClass");
            // Only tables are dropped; the Snapshot schema name itself is not touched by this
            // method.
            DropTable("Snapshot.tblAnnuity");
        }
}
}
