/*
 * Builds the shared base schema for client databases as an Entity Framework 6 code-based
 * migration. Up first removes the product-selector tables and a set of older Common and dbo
 * tables, along with the foreign keys that point at them. It then creates the full set of Common,
 * dbo and ProductSelector tables with their keys and indexes. Last, it queues SQL scripts that
 * work on the new tables, gathering most of them through a script helper. The IMigrationMetadata
 * members give EF the migration's Id and its model snapshot, read from the class resources. Down
 * drops foreign keys, then indexes, then the 40 Common and dbo tables Up creates.
 */
namespace FendeVan.Core.Migrations.Common
{
    using System.Collections.Generic;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    using System.Data.Entity.Migrations;
    using System.Linq;
    using FendeVan.Shared.Infrastructure.Extensions;
    using FendeVan.Shared.Migrations.Helpers;
    using System.Reflection;
    
    /// <summary>
    /// This migration is the base schema for all client databases.
    /// All client changes before after this should go into each client own migration file
    /// </summary>
    public sealed partial class Init : DbMigration, IMigrationMetadata
    {
        /// <summary>
        /// Contains all migration tasks that should be run on database actualize
        /// </summary>
        public override void Up()
        {
            // The 2015 migrations' leftovers go first, on the tables they made (the tables below
            // are made anew); RefactorGraph already dropped tblGraphGraphOption's AnnuityId.
            // Every foreign key between the product-selector tables is dropped before any of those
            // tables is dropped, so no constraint blocks a DropTable below.
            this.DropForeignKey("ProductSelector.LinkRole", "LinkId", "ProductSelector.Link");
            // Link's key to Section, and the two after it, must go before Section is dropped,
            // because a table that another table still points at through a foreign key cannot be
            // dropped.
            this.DropForeignKey("ProductSelector.Link", "SectionId", "ProductSelector.Section");
            this.DropForeignKey("ProductSelector.SectionRole", "SectionId", "ProductSelector.Section");
            this.DropForeignKey("ProductSelector.SectionLabel", "SectionId", "ProductSelector.Section");
            // Section also points at itself through ParentSectionId, so this self-referencing key
            // is removed with the others.
            this.DropForeignKey("ProductSelector.Section", "ParentSectionId", "ProductSelector.Section");
            // The three-argument form lets EF derive the constraint name from the dependent table,
            // the column and the principal table, so the name in the database must follow EF's
            // default naming. tblTemplate's key to Common.tblPolicy goes here because tblPolicy is
            // one of the tables dropped in the loop below.
            this.DropForeignKey("dbo.tblTemplate", "PolicyId", "Common.tblPolicy");
            // Each index is named by its column list, and each one dropped here sat on a column of
            // a foreign key removed just above.
            this.DropIndex("dbo.tblTemplate", new[] { "PolicyId" });
            this.DropIndex("ProductSelector.SectionRole", new[] { "SectionId" });
            this.DropIndex("ProductSelector.SectionLabel", new[] { "SectionId" });
            this.DropIndex("ProductSelector.Section", new[] { "ParentSectionId" });
            this.DropIndex("ProductSelector.Link", new[] { "SectionId" });
            this.DropIndex("ProductSelector.LinkRole", new[] { "LinkId" });
            // With the keys between these five tables already gone, their drop order no longer
            // matters. All five are created again further down under the same names.
            this.DropTable("ProductSelector.SectionRole");
            this.DropTable("ProductSelector.SectionLabel");
            this.DropTable("ProductSelector.Section");
            this.DropTable("ProductSelector.Link");
            this.DropTable("ProductSelector.LinkRole");
            // The 2015 migrations made the tables below in an older form; this base schema makes them
            // anew, so their copies go first, with the keys that refer to them.
            foreach (var key in new[]
            {
                new[] { "Common.tblXmlDocumentDef", "FK_Common.tblXmlDocumentDef_Common.tblPolicy_PolicyId" },
                new[] { "Common.tblXmlDocumentData", "FK_Common.tblXmlDocumentData_Common.tblXmlDocumentDef_DocumentId" },
                new[] { "Common.tblReport", "FK_Common.tblReport_Common.tblPolicy_PolicyId" },
                new[] { "Common.tblReportReportOption", "FK_Common.tblReportReportOption_dbo.tblReportOption_ReportOptionId" },
                new[] { "Common.tblReportReportOption", "FK_Common.tblReportReportOption_Common.tblReport_ReportId" },
                new[] { "Common.tblReportFile", "FK_Common.tblReportFile_Common.tblReport_ReportId" },
                new[] { "Common.tblCoverage", "FK_Common.tblCoverage_Common.tblPolicy_PolicyId" },
                new[] { "Common.tblCoverage", "FK_Common.tblCoverage_Common.tblCoverage_ParentCoverageId" },
                new[] { "Common.tblInsured", "FK_Common.tblInsured_Common.tblPolicy_PolicyId" },
                new[] { "Common.tblInsuredCoverage", "FK_Common.tblInsuredCoverage_Common.tblCoverage_CoverageId" },
                new[] { "Common.tblInsuredCoverage", "FK_Common.tblInsuredCoverage_Common.tblInsured_InsuredId" },
                new[] { "Common.tblCaseTransaction", "FK_Common.tblCaseTransaction_Common.tblCoverage_CoverageId" },
                new[] { "Common.tblBinaryDocumentDef", "FK_Common.tblBinaryDocumentDef_Common.tblPolicy_PolicyId" },
                new[] { "Common.tblBinaryDocumentData", "FK_Common.tblBinaryDocumentData_Common.tblBinaryDocumentDef_DocumentId" },
                new[] { "dbo.tblUnderwritingRequirement", "FK_dbo.tblUnderwritingRequirement_dbo.tblUnderwritingRequirementCondition_UnderwritingRequirementConditionId" },
                new[] { "Common.tblCaseTransaction", "FK_Common.tblCaseTransaction_Common.tblAnnuity_AnnuityId" },
                new[] { "Common.tblAnnuity", "FK_Common.tblAnnuity_Common.tblPolicy_PolicyId" },
                new[] { "Common.tblInsuredAnnuity", "FK_Common.tblInsuredAnnuity_Common.tblAnnuity_AnnuityId" },
                new[] { "Common.tblInsuredAnnuity", "FK_Common.tblInsuredAnnuity_Common.tblInsured_InsuredId" },
                new[] { "Common.tblFundClass", "FK_Common.tblFundClass_Common.tblAnnuity_AnnuityId" },
                new[] { "Common.tblFundClassAssetAllocation", "FK_Common.tblFundClassAssetAllocation_Common.tblFundClass_FundClassId" },
                new[] { "Common.tblGraphGraphOption", "FK_Common.tblGraphGraphOption_dbo.tblGraphOption_GraphOptionId" },
                new[] { "Common.tblOwner", "FK_Common.tblOwner_Common.tblParticipant_ParticipantId" },
                new[] { "Common.tblPortfolioHolder", "FK_Common.tblPortfolioHolder_Common.tblParticipant_ParticipantId" },
                new[] { "Common.tblPortfolio", "FK_Common.tblPortfolio_dbo.tblAgent_AgentId" },
                new[] { "Common.tblPolicy", "FK_Common.tblPolicy_Common.tblPortfolio_PortfolioId" },
                new[] { "Common.tblPortfolioStatusHistory", "FK_Common.tblPortfolioStatusHistory_Common.tblPortfolio_PortfolioId" },
                new[] { "dbo.tblCaseAuthority", "FK_dbo.tblCaseAuthority_Common.tblPortfolio_PortfolioId" },
                new[] { "Common.tblPortfolio", "FK_Common.tblPortfolio_dbo.tblBusinessCard_BusinessCardId" },
                new[] { "Common.tblInsured", "FK_Common.tblInsured_Common.tblParticipant_ParticipantId" },
                new[] { "Common.tblParticipant", "FK_Common.tblParticipant_Common.tblPortfolio_PortfolioId" },
                new[] { "dbo.tblTemplate", "FK_dbo.tblTemplate_dbo.tblAgent_AgentId" },
                new[] { "dbo.tblTemplateContent", "FK_dbo.tblTemplateContent_dbo.tblTemplate_TemplateId" },
                new[] { "Common.tblPortfolioEApp", "FK_Common.tblPortfolioEApp_Common.tblPortfolio_PortfolioId" },
                new[] { "Common.tblPortfolioEApp", "FK_Common.tblPortfolioEApp_Common.tblPolicy_PolicyId" },
                new[] { "Common.tblCaseTransaction", "FK_Common.tblCaseTransaction_Common.tblPolicy_PolicyId" },
                new[] { "Common.tblGraphGraphOption", "FK_Common.tblGraphGraphOption_Common.tblGraph_GraphId" },
                new[] { "Common.tblGraph", "FK_Common.tblGraph_Common.tblPolicy_PolicyId" },
                new[] { "Common.tblGraph", "FK_Common.tblGraph_Common.tblCoverage_CoverageId" },
                new[] { "Common.tblGraph", "FK_Common.tblGraph_Common.tblAnnuity_AnnuityId" },
            })
            {
                // Each pair holds a dependent table and the exact name of a constraint on it. This
                // overload drops by name, so the name must match the database. The names follow
                // EF's default pattern of FK_ followed by the dependent table, principal table and
                // column, e.g. the Common.tblGraph key to Common.tblAnnuity on AnnuityId. Keys on
                // tables that stay, such as dbo.tblCaseAuthority and Common.tblCaseTransaction,
                // are listed because they point at tables dropped next.
                this.DropForeignKey(key[0], key[1]);
            }
            // The 29 tables are dropped in the listed order. That order can be free only because
            // the loop above has removed the keys from other tables that point at them; a
            // DropTable on a table that is still referenced fails.
            foreach (var table in new[]
            {
                "Common.tblAnnuity", "Common.tblFundClass", "Common.tblFundClassAssetAllocation",
                "Common.tblGraph", "Common.tblCoverage", "Common.tblInsuredCoverage", "Common.tblInsured",
                "Common.tblInsuredAnnuity", "Common.tblParticipant", "Common.tblPolicy",
                "Common.tblBinaryDocumentDef", "Common.tblBinaryDocumentData", "Common.tblPortfolio",
                "Common.tblPortfolioEApp", "Common.tblPortfolioStatusHistory", "Common.tblReport",
                "Common.tblReportFile", "Common.tblReportReportOption", "dbo.tblReportOption",
                "Common.tblXmlDocumentDef", "Common.tblXmlDocumentData", "Common.tblGraphGraphOption",
                "dbo.tblGraphOption", "Common.tblOwner", "Common.tblPortfolioHolder", "dbo.tblTemplateContent",
                "dbo.tblTemplate", "dbo.tblUnderwritingRequirementCondition", "dbo.tblUnderwritingRequirement",
            })
            {
                // Every table named must exist at this point. Each of them is created again below
                // under the same schema and name.
                this.DropTable(table);
            }
            // Each annuity belongs to a policy through the required, indexed PolicyId key.
            // AnnuityId is an identity, so the database assigns it and inserts leave it out.
            // RecessionPeriodInMonth is decimal(18,2), with 16 digits before the point and 2
            // after, so 1.5 months is held as 1.50. OwnerId, PayorId and AnnuityPersonId are plain
            // ints with no foreign key, so nothing checks them against another table.
            this.CreateTable(
                "Common.tblAnnuity",
                c => new
                    {
                        AnnuityId = c.Int(nullable: false, identity: true),
                        PolicyId = c.Int(nullable: false),
                        Name = c.String(maxLength: 128),
                        Order = c.Int(nullable: false),
                        IsRefLegRestChosen = c.Int(nullable: false),
                        IsTotalRecession = c.Int(nullable: false),
                        IsPartialRecession = c.Int(nullable: false),
                        RecessionPeriodInMonth = c.Decimal(nullable: false, precision: 18, scale: 2),
                        IsAnnuitizationFee = c.Int(nullable: false),
                        OwnerId = c.Int(nullable: false),
                        PayorId = c.Int(nullable: false),
                        AnnuityPersonId = c.Int(nullable: false),
                        IsDualCurrency = c.Boolean(nullable: false),
                        GUID = c.Guid(nullable: false),
                        // Read by the data scripts below; the 2015 migrations had added them.
                        MappingIdentifier = c.Guid(),
                        EconomicScenarioType = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.AnnuityId)
                .ForeignKey("Common.tblPolicy", t => t.PolicyId)
                .Index(t => t.PolicyId);
            
            // Each fund class belongs to one annuity, and allocations below belong to a fund
            // class. This forms the chain annuity, fund class, allocation, with an index on each
            // link column.
            this.CreateTable(
                "Common.tblFundClass",
                c => new
                    {
                        FundClassId = c.Int(nullable: false, identity: true),
                        AnnuityId = c.Int(nullable: false),
                        FundClassStatusAt = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.FundClassId)
                .ForeignKey("Common.tblAnnuity", t => t.AnnuityId)
                .Index(t => t.AnnuityId);
            
            // FundId has no foreign key, so any int is accepted. Only FundClassId is checked
            // against Common.tblFundClass.
            this.CreateTable(
                "Common.tblFundClassAssetAllocation",
                c => new
                    {
                        FundClassAssetAllocationId = c.Int(nullable: false, identity: true),
                        FundClassId = c.Int(nullable: false),
                        FundId = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.FundClassAssetAllocationId)
                .ForeignKey("Common.tblFundClass", t => t.FundClassId)
                .Index(t => t.FundClassId);
            
            // A graph row must name an existing coverage, policy and annuity at once, because all
            // three are non-nullable foreign keys. Each key column gets its own index for lookups
            // from the three parent tables.
            this.CreateTable(
                "Common.tblGraph",
                c => new
                    {
                        GraphId = c.Int(nullable: false, identity: true),
                        CoverageId = c.Int(nullable: false),
                        PolicyId = c.Int(nullable: false),
                        AnnuityId = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.GraphId)
                .ForeignKey("Common.tblCoverage", t => t.CoverageId)
                .ForeignKey("Common.tblPolicy", t => t.PolicyId)
                .ForeignKey("Common.tblAnnuity", t => t.AnnuityId)
                .Index(t => t.PolicyId)
                .Index(t => t.AnnuityId)
                .Index(t => t.CoverageId);
            
            // ParentCoverageId is a required key back into this same table, so every coverage must
            // point at a coverage row that already exists. StartDate and DateChanged are ints, not
            // DateTime columns. ParentId is a separate required Guid with no foreign key.
            this.CreateTable(
                "Common.tblCoverage",
                c => new
                    {
                        CoverageId = c.Int(nullable: false, identity: true),
                        Order = c.Int(nullable: false),
                        ParentCoverageId = c.Int(nullable: false),
                        CoverageCodeId = c.Int(nullable: false),
                        Name = c.String(maxLength: 50),
                        ProductCode = c.Int(nullable: false),
                        StartDate = c.Int(nullable: false),
                        DateChanged = c.Int(nullable: false),
                        AgeAtIssue = c.Int(nullable: false),
                        PremiumType = c.Int(nullable: false),
                        UnitType = c.Int(nullable: false),
                        IsAccumulationUnit = c.Boolean(nullable: false),
                        IsWithdrawalUnit = c.Boolean(nullable: false),
                        UnitDefinitionId = c.Int(nullable: false),
                        ChangeInBasis = c.Int(nullable: false),
                        PolicyId = c.Int(nullable: false),
                        RequiredComponentTypeCodeId = c.Int(nullable: false),
                        CoverageStatus = c.Int(nullable: false),
                        ParentId = c.Guid(nullable: false),
                        // Read by the data scripts below; the 2015 migrations had added it.
                        MappingIdentifier = c.Guid(),
                    })
                .PrimaryKey(t => t.CoverageId)
                .ForeignKey("Common.tblCoverage", t => t.ParentCoverageId)
                .ForeignKey("Common.tblPolicy", t => t.PolicyId)
                .Index(t => t.ParentCoverageId)
                .Index(t => t.PolicyId);
            
            // Dividend options are not in the drop list above, so this table is new in this
            // schema. Each row belongs to one coverage. EffectiveDate is decimal(18,2) like
            // DividendRate, so it holds a number and not a date type.
            this.CreateTable(
                "Common.tblDividendOption",
                c => new
                    {
                        DividendOptionId = c.Int(nullable: false, identity: true),
                        CoverageId = c.Int(nullable: false),
                        DividendType = c.Int(nullable: false),
                        DividendRate = c.Decimal(nullable: false, precision: 18, scale: 2),
                        EffectiveDate = c.Decimal(nullable: false, precision: 18, scale: 2),
                        ChangedDuringPolicyYear = c.Boolean(nullable: false),
                        EffectiveCoverageYear = c.Int(nullable: false),
                        OptionBase = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.DividendOptionId)
                .ForeignKey("Common.tblCoverage", t => t.CoverageId)
                .Index(t => t.CoverageId);
            
            // The key spans InsuredId, CoverageId and InsuredType, so one insured can be linked to
            // one coverage once per InsuredType byte value. Example: the rows (7, 12, 1) and (7,
            // 12, 2) can both exist, but a second (7, 12, 1) is rejected.
            this.CreateTable(
                "Common.tblInsuredCoverage",
                c => new
                    {
                        InsuredId = c.Int(nullable: false),
                        CoverageId = c.Int(nullable: false),
                        InsuredType = c.Byte(nullable: false),
                    })
                .PrimaryKey(t => new { t.InsuredId, CoverageId = t.CoverageId, t.InsuredType })
                .ForeignKey("Common.tblCoverage", t => t.CoverageId)
                .ForeignKey("Common.tblInsured", t => t.InsuredId)
                .Index(t => t.InsuredId)
                .Index(t => t.CoverageId);

            // An insured belongs to a policy and to a participant, both required keys with their
            // own index. Periods and amounts use decimal(19,4), with 15 digits before the point
            // and 4 after, so 2.5 years is held as 2.5000. WaiverPeriodInMonths is an int while
            // WaiverPeriodInYears is decimal.
            this.CreateTable(
                "Common.tblInsured",
                c => new
                {
                    InsuredId = c.Int(nullable: false, identity: true),
                    InsuranceProductId = c.Int(nullable: false),
                    PolicyId = c.Int(nullable: false),
                    IsDividendInterestActive = c.Boolean(nullable: false),
                    IsFullPenaltyFreeWithdrawal = c.Boolean(nullable: false),
                    WaiverPeriodInMonths = c.Int(nullable: false),
                    FirstConsecutiveCapitalizationInYear = c.Int(nullable: false),
                    WaiverPeriodInYears = c.Decimal(nullable: false, precision: 19, scale: 4),
                    FlexiblePaymentPeriodInYears = c.Decimal(nullable: false, precision: 19, scale: 4),
                    RopdType = c.Int(nullable: false),
                    RopdAmount = c.Decimal(nullable: false, precision: 19, scale: 4),
                    IsDualCurrency = c.Boolean(nullable: false),
                    ParticipantId = c.Int(nullable: false),
                    GUID = c.Guid(nullable: false),
                    // Read by the data scripts below; the 2015 migrations had added it.
                    MappingIdentifier = c.Guid(),
                })
                .PrimaryKey(t => t.InsuredId)
                .ForeignKey("Common.tblParticipant", t => t.ParticipantId)
                .ForeignKey("Common.tblPolicy", t => t.PolicyId)
                .Index(t => t.PolicyId)
                .Index(t => t.ParticipantId);
            
            // This is a pure link table between insured and annuity. The two-column key allows
            // each pair only once, and each side is indexed for lookups from either parent table.
            this.CreateTable(
                "Common.tblInsuredAnnuity",
                c => new
                    {
                        InsuredId = c.Int(nullable: false),
                        AnnuityId = c.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.InsuredId, t.AnnuityId })
                .ForeignKey("Common.tblAnnuity", t => t.AnnuityId)
                .ForeignKey("Common.tblInsured", t => t.InsuredId)
                .Index(t => t.InsuredId)
                .Index(t => t.AnnuityId);
            
            // Both columns point at Common.tblInsured, one as parent and one as child. Because
            // InsuredRelationType is part of the key, the same two insureds can be related several
            // times, once per type byte. Nothing here stops a row from naming the same insured on
            // both sides.
            this.CreateTable(
                "Common.tblInsuredRelation",
                c => new
                    {
                        ParentInsuredId = c.Int(nullable: false),
                        ChildInsuredId = c.Int(nullable: false),
                        InsuredRelationType = c.Byte(nullable: false),
                    })
                .PrimaryKey(t => new { t.ParentInsuredId, t.ChildInsuredId, t.InsuredRelationType })
                .ForeignKey("Common.tblInsured", t => t.ChildInsuredId)
                .ForeignKey("Common.tblInsured", t => t.ParentInsuredId)
                .Index(t => t.ParentInsuredId)
                .Index(t => t.ChildInsuredId);
            
            // Participants belong to a portfolio. BirthDate is nullable, so a participant may have
            // no birth date. Gender holds at most one character, and SocialNumber and
            // EHAInsuranceNumber at most 16. Owners, portfolio holders and insureds below point at
            // this table through ParticipantId.
            this.CreateTable(
                "Common.tblParticipant",
                c => new
                    {
                        ParticipantId = c.Int(nullable: false, identity: true),
                        PortfolioId = c.Int(nullable: false),
                        FirstName = c.String(maxLength: 50),
                        LastName = c.String(maxLength: 50),
                        Gender = c.String(maxLength: 1),
                        IsSmoker = c.Boolean(nullable: false),
                        BirthDate = c.DateTime(precision: 0),
                        SocialNumber = c.String(maxLength: 16),
                        EHAInsuranceNumber = c.String(maxLength: 16),
                        Title = c.String(maxLength: 50),
                        ShowInGui = c.Int(nullable: false),
                        Degree = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.ParticipantId)
                .ForeignKey("Common.tblPortfolio", t => t.PortfolioId)
                .Index(t => t.PortfolioId);
            
            // Policy is the hub that most Common tables reference through PolicyId, and in turn it
            // requires a portfolio. Its date columns are all non-nullable, so every policy row
            // needs a value for each one. Money columns are decimal(18,2), so 1234.5 is held as
            // 1234.50. PolicyProductCode is required and has no default, so every insert must
            // supply it.
            this.CreateTable(
                "Common.tblPolicy",
                c => new
                    {
                        PolicyId = c.Int(nullable: false, identity: true),
                        PortfolioId = c.Int(nullable: false),
                        PolicyNumber = c.String(maxLength: 50),
                        PolicyType = c.Int(nullable: false),
                        IssueStatus = c.Int(nullable: false),
                        CurrentPolicyStatus = c.Boolean(nullable: false),
                        DateOfDeathFromPolicyHolder = c.DateTime(nullable: false, precision: 0),
                        DateOfRecalculation = c.DateTime(nullable: false, precision: 0),
                        CompanyCode = c.String(maxLength: 20),
                        ContractNumber = c.Int(nullable: false),
                        CaseNumber = c.Int(nullable: false),
                        IsNew = c.Boolean(nullable: false),
                        RegistrationNumber = c.String(maxLength: 255),
                        ConversionDate = c.Boolean(nullable: false),
                        IssueDate = c.DateTime(nullable: false, precision: 0),
                        IsIndividual = c.Int(nullable: false),
                        State = c.Int(nullable: false),
                        ModalPremiumAmount = c.Decimal(nullable: false, precision: 18, scale: 2),
                        MonthDayBilling = c.Boolean(nullable: false),
                        IsApl = c.Boolean(nullable: false),
                        InforcePolicyType = c.Int(nullable: false),
                        LifepalIncreasingPremiumPeriod = c.Int(nullable: false),
                        LifepalPaidUpPeriod = c.Int(nullable: false),
                        LifepalIncreasePremiumIndexationType = c.Int(nullable: false),
                        UlFixedPremiumAmount = c.Decimal(nullable: false, precision: 18, scale: 2),
                        IsHiddenNameOrInterestProfitPolicy = c.Boolean(nullable: false),
                        PayoutToDeathEstateAmount = c.Decimal(nullable: false, precision: 18, scale: 2),
                        PayoutToDeathEstatePercentage = c.Decimal(nullable: false, precision: 18, scale: 2),
                        IsHiddenRiskProfile = c.Boolean(nullable: false),
                        IsLowNetRiskProfile = c.Boolean(nullable: false),
                        ProfitTransferToPortfolioStatus = c.Int(nullable: false),
                        IsRegularFlexOption = c.Boolean(nullable: false),
                        TableNumber = c.Int(nullable: false),
                        SetNumber = c.Int(nullable: false),
                        AgencyName = c.Int(nullable: false),
                        OfficeNumber = c.Int(nullable: false),
                        UnderwritingStatus = c.Int(nullable: false),
                        IssueSource = c.Int(nullable: false),
                        EntryType = c.Int(nullable: false),
                        IssueAgentId = c.Int(nullable: false),
                        IssueAgentReinsuranceParticipation = c.Int(nullable: false),
                        LastChangeStatusDate = c.DateTime(nullable: false, precision: 0),
                        RiskCommencementDate = c.DateTime(nullable: false, precision: 0),
                        CustomName = c.String(maxLength: 255),
                        IsPolicyTradable = c.Boolean(nullable: false),
                        UlAutomaticIncreasePremiumOption = c.Int(nullable: false),
                        PolicyPurpose = c.String(maxLength: 255),
                        // Read by the data scripts below; the 2015 migrations had added them.
                        PolicyProductCode = c.String(nullable: false, maxLength: 50),
                        PolicyProductType = c.Int(nullable: false),
                        PolicyProductGroupCode = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.PolicyId)
                .ForeignKey("Common.tblPortfolio", t => t.PortfolioId)
                .Index(t => t.PortfolioId);
            
            // This is the definition half of a binary document, tied to one policy. Name is
            // required with at most 100 characters and Description is required with at most 200.
            // MimeType is an int code here, unlike the string MimeType columns elsewhere.
            this.CreateTable(
                "Common.tblBinaryDocumentDef",
                c => new
                    {
                        DocumentId = c.Int(nullable: false, identity: true),
                        Name = c.String(nullable: false, maxLength: 100),
                        MimeType = c.Int(nullable: false),
                        Description = c.String(nullable: false, maxLength: 200),
                        PolicyId = c.Int(nullable: false),
                        LastUpdated = c.DateTime(nullable: false, precision: 0),
                        ModifiedBy = c.String(maxLength: 128),
                        DataName = c.String(maxLength: 128),
                    })
                .PrimaryKey(t => t.DocumentId)
                .ForeignKey("Common.tblPolicy", t => t.PolicyId)
                .Index(t => t.PolicyId);
            
            // DocumentId is both the primary key and the key to the definition. Each definition
            // therefore has at most one data row, and a data row cannot exist without its
            // definition. Data is required binary and ApplicationCode is optional binary.
            this.CreateTable(
                "Common.tblBinaryDocumentData",
                c => new
                    {
                        DocumentId = c.Int(nullable: false),
                        Data = c.Binary(nullable: false),
                        ApplicationCode = c.Binary(),
                    })
                .PrimaryKey(t => t.DocumentId)
                .ForeignKey("Common.tblBinaryDocumentDef", t => t.DocumentId)
                .Index(t => t.DocumentId);
            
            // These are open key and value rows attached to a policy. Value, MimeType and
            // SystemTag are unbounded strings that may be null. The portfolio, report and generic
            // metadata tables below repeat this column layout.
            this.CreateTable(
                "Common.tblPolicyMetadata",
                c => new
                    {
                        PolicyMetadataId = c.Int(nullable: false, identity: true),
                        PolicyId = c.Int(nullable: false),
                        ComponentTypeCode = c.Int(nullable: false),
                        Name = c.Boolean(nullable: false),
                        Value = c.String(),
                        MimeType = c.String(),
                        SystemTag = c.String(),
                    })
                .PrimaryKey(t => t.PolicyMetadataId)
                .ForeignKey("Common.tblPolicy", t => t.PolicyId)
                .Index(t => t.PolicyId);
            
            // Portfolio is the root of the tree. It has no foreign keys of its own, while
            // participants, policies, e-app rows, status history and metadata all point at it.
            // PrimaryParticipantId and SecondaryParticipantId are nullable and unchecked, so a
            // portfolio row can be inserted before any participant exists. CreationDate is
            // nullable, while the other two dates are required.
            this.CreateTable(
                "Common.tblPortfolio",
                c => new
                    {
                        PortfolioId = c.Int(nullable: false, identity: true),
                        CaseId = c.Int(nullable: false),
                        ExternalPortfolioNumber = c.String(maxLength: 50),
                        CreationDate = c.DateTime(precision: 0),
                        PortfolioNumber = c.String(maxLength: 255),
                        IsPortfolioHolderGuest = c.Boolean(nullable: false),
                        PrimaryParticipantId = c.Int(),
                        SecondaryParticipantId = c.Int(),
                        CurrentAge = c.Int(nullable: false),
                        RiskProfile = c.Int(nullable: false),
                        LastChangeStatusDate = c.DateTime(nullable: false, precision: 0),
                        RiskCommencementDate = c.DateTime(nullable: false, precision: 0),
                    })
                .PrimaryKey(t => t.PortfolioId);
            
            // This has the same shape as the policy metadata table, keyed to a portfolio instead
            // of a policy.
            this.CreateTable(
                "Common.tblPortfolioMetadata",
                c => new
                    {
                        PortfolioMetadataId = c.Int(nullable: false, identity: true),
                        PortfolioId = c.Int(nullable: false),
                        ComponentTypeCode = c.Int(nullable: false),
                        Name = c.Boolean(nullable: false),
                        Value = c.String(),
                        MimeType = c.String(),
                        SystemTag = c.String(),
                    })
                .PrimaryKey(t => t.PortfolioMetadataId)
                .ForeignKey("Common.tblPortfolio", t => t.PortfolioId)
                .Index(t => t.PortfolioId);
            
            // Each row ties one policy and one portfolio to an EApp status. Both keys are required
            // and each has its own index.
            this.CreateTable(
                "Common.tblPortfolioEApp",
                c => new
                    {
                        PortfolioEAppId = c.Int(nullable: false, identity: true),
                        PolicyId = c.Int(nullable: false),
                        PortfolioId = c.Int(nullable: false),
                        EAppStatus = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.PortfolioEAppId)
                .ForeignKey("Common.tblPolicy", t => t.PolicyId)
                .ForeignKey("Common.tblPortfolio", t => t.PortfolioId)
                .Index(t => t.PortfolioId)
                .Index(t => t.PolicyId);
            
            // There is one row per recorded change of a portfolio's status. ChangeDate,
            // PortfolioStatus and StatusChangeReason are all required, and the identity key lets a
            // portfolio hold many history rows.
            this.CreateTable(
                "Common.tblPortfolioStatusHistory",
                c => new
                    {
                        PortfolioStatusHistoryId = c.Int(nullable: false, identity: true),
                        PortfolioId = c.Int(nullable: false),
                        ChangeDate = c.DateTime(nullable: false, precision: 0),
                        PortfolioStatus = c.Int(nullable: false),
                        StatusChangeReason = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.PortfolioStatusHistoryId)
                .ForeignKey("Common.tblPortfolio", t => t.PortfolioId)
                .Index(t => t.PortfolioId);
            
            // Each rate names an investment option and a policy, both checked keys. Value is
            // decimal(19,4), so it keeps four decimal places and a rate such as 0.03125 does not
            // fit exactly. DivisionId, Id and Path are plain ints with no key.
            this.CreateTable(
                "Common.tblRate",
                c => new
                    {
                        InterestRateId = c.Int(nullable: false, identity: true),
                        InvestmentOptionId = c.Int(nullable: false),
                        PolicyId = c.Int(nullable: false),
                        DivisionId = c.Int(nullable: false),
                        Value = c.Decimal(nullable: false, precision: 19, scale: 4),
                        ReserveType = c.Int(nullable: false),
                        ReserveDivision = c.Int(nullable: false),
                        GuaranteedPeriod = c.Int(nullable: false),
                        Id = c.Int(nullable: false),
                        DeleteFlag = c.Int(nullable: false),
                        Path = c.Int(nullable: false),
                        FromDate = c.DateTime(nullable: false, precision: 0),
                        ToDate = c.DateTime(nullable: false, precision: 0),
                    })
                .PrimaryKey(t => t.InterestRateId)
                .ForeignKey("dbo.tblInvestmentOption", t => t.InvestmentOptionId)
                .ForeignKey("Common.tblPolicy", t => t.PolicyId)
                .Index(t => t.PolicyId)
                .Index(t => t.InvestmentOptionId);
            
            // Investment options are referenced by Common.tblRate and by the translation table
            // below. Besides the identity key, the table keeps a separate Id column that has no
            // unique constraint. Its DeleteFlag is a boolean, while tblRate's DeleteFlag is an
            // int.
            this.CreateTable(
                "dbo.tblInvestmentOption",
                c => new
                    {
                        InvestmentOptionId = c.Int(nullable: false, identity: true),
                        GuaranteedStockProtectionPercent = c.Decimal(nullable: false, precision: 18, scale: 2),
                        GuaranteedStockProtectionPercentForReserve = c.Decimal(nullable: false, precision: 18, scale: 2),
                        AllowStockProtectionReserve = c.Boolean(nullable: false),
                        DeleteFlag = c.Boolean(nullable: false),
                        FromDate = c.DateTime(nullable: false, precision: 0),
                        ToDate = c.DateTime(nullable: false, precision: 0),
                        Id = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.InvestmentOptionId);
            
            // These are labels for an investment option. Label is required and Language may be
            // null. Nothing here stops two rows with the same option and language.
            this.CreateTable(
                "dbo.tblInvestmentOptionTranslation",
                c => new
                    {
                        InvestmentOptionTranslationId = c.Int(nullable: false, identity: true),
                        InvestmentOptionId = c.Int(nullable: false),
                        Language = c.String(),
                        Label = c.String(nullable: false),
                    })
                .PrimaryKey(t => t.InvestmentOptionTranslationId)
                .ForeignKey("dbo.tblInvestmentOption", t => t.InvestmentOptionId)
                .Index(t => t.InvestmentOptionId);
            
            // A report belongs to one policy. Its files, metadata and option values point back at
            // it through ReportId.
            this.CreateTable(
                "Common.tblReport",
                c => new
                    {
                        ReportId = c.Int(nullable: false, identity: true),
                        PolicyId = c.Int(nullable: false),
                        IsOriginalExists = c.Boolean(nullable: false),
                        IsOriginalValid = c.Boolean(nullable: false),
                        Type = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.ReportId)
                .ForeignKey("Common.tblPolicy", t => t.PolicyId)
                .Index(t => t.PolicyId);
            
            // The report's content is held as required binary Data with a required Extension.
            // Nothing makes ReportId unique, so a report can have several files.
            this.CreateTable(
                "Common.tblReportFile",
                c => new
                    {
                        ReportFileId = c.Int(nullable: false, identity: true),
                        ReportId = c.Int(nullable: false),
                        IsLocalized = c.Boolean(nullable: false),
                        Extension = c.String(nullable: false),
                        MimeType = c.String(),
                        Data = c.Binary(nullable: false),
                    })
                .PrimaryKey(t => t.ReportFileId)
                .ForeignKey("Common.tblReport", t => t.ReportId)
                .Index(t => t.ReportId);
            
            // This has the same metadata layout again, keyed to a report.
            this.CreateTable(
                "Common.tblReportMetadata",
                c => new
                    {
                        ReportMetadataId = c.Int(nullable: false, identity: true),
                        ReportId = c.Int(nullable: false),
                        ComponentTypeCode = c.Int(nullable: false),
                        Name = c.Boolean(nullable: false),
                        Value = c.String(),
                        MimeType = c.String(),
                        SystemTag = c.String(),
                    })
                .PrimaryKey(t => t.ReportMetadataId)
                .ForeignKey("Common.tblReport", t => t.ReportId)
                .Index(t => t.ReportId);
            
            // This table stores a report's value for one option. Because the key is a surrogate
            // identity and not a composite, the same report and option pair can appear more than
            // once, unlike the composite-key link tables above.
            this.CreateTable(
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
            
            // Option definitions live in dbo and are shared by all reports. ReportOptionKey and
            // PolicyProductCode are required strings, while DefaultValue and SortOrder may be
            // null.
            this.CreateTable(
                "dbo.tblReportOption",
                c => new
                    {
                        ReportOptionId = c.Int(nullable: false, identity: true),
                        ReportOptionKey = c.String(nullable: false),
                        ReportOptionType = c.Int(nullable: false),
                        IsEditable = c.Boolean(nullable: false),
                        DefaultValue = c.String(),
                        PolicyProductCode = c.String(nullable: false),
                        // Made optional by UpdateReportForCompare.
                        PolicyProductGroupCode = c.Int(nullable: false),
                        SortOrder = c.Int(),
                    })
                .PrimaryKey(t => t.ReportOptionId);
            
            // Each transaction is tied to a policy, a coverage and an annuity, all three required
            // and indexed. The key column is named CaseTransactionId. AccountingPostingId is a
            // Guid marked identity, so the database fills it on insert. The date columns here are
            // ints, while the amounts are decimal(19,4).
            this.CreateTable(
                "Common.tblTransaction",
                c => new
                    {
                        CaseTransactionId = c.Int(nullable: false, identity: true),
                        PolicyId = c.Int(nullable: false),
                        CoverageId = c.Int(nullable: false),
                        AnnuityId = c.Int(nullable: false),
                        InForceTransType = c.Int(nullable: false),
                        DateLastProcessed = c.Int(nullable: false),
                        DateProcessed = c.Int(nullable: false),
                        DateForCalculation = c.Int(nullable: false),
                        DateForPosting = c.Int(nullable: false),
                        InForceState = c.Int(nullable: false),
                        ProcessStatusId = c.Byte(nullable: false),
                        TransMetaDescriptionId = c.Int(nullable: false),
                        ErrorId = c.Int(nullable: false),
                        PremiumAmount = c.Decimal(nullable: false, precision: 19, scale: 4),
                        TotalNetAmountPaidByCompany = c.Decimal(nullable: false, precision: 19, scale: 4),
                        NetAmountPaidByCompany = c.Decimal(nullable: false, precision: 19, scale: 4),
                        NewCoverageLapseDate = c.Int(nullable: false),
                        ElapsedDayCount = c.Int(nullable: false),
                        PreloanInterestAmount = c.Int(nullable: false),
                        BatchId = c.Int(nullable: false),
                        AccountingPostingId = c.Guid(nullable: false, identity: true),
                    })
                .PrimaryKey(t => t.CaseTransactionId)
                .ForeignKey("Common.tblPolicy", t => t.PolicyId)
                .ForeignKey("Common.tblCoverage", t => t.CoverageId)
                .ForeignKey("Common.tblAnnuity", t => t.AnnuityId)
                .Index(t => t.AnnuityId)
                .Index(t => t.CoverageId)
                .Index(t => t.PolicyId);
            
            // XML documents use the same split as the binary documents: a definition row tied to a
            // policy, with required Name of at most 100 characters.
            this.CreateTable(
                "Common.tblXmlDocumentDef",
                c => new
                    {
                        DocumentId = c.Int(nullable: false, identity: true),
                        Name = c.String(nullable: false, maxLength: 100),
                        PolicyId = c.Int(nullable: false),
                        LastUpdated = c.DateTime(nullable: false, precision: 0),
                        ModifiedBy = c.String(maxLength: 128),
                    })
                .PrimaryKey(t => t.DocumentId)
                .ForeignKey("Common.tblPolicy", t => t.PolicyId)
                .Index(t => t.PolicyId);
            
            // DocumentId serves as both primary and foreign key, so each definition has at most
            // one XML data row. The XML itself is a required unbounded string.
            this.CreateTable(
                "Common.tblXmlDocumentData",
                c => new
                    {
                        DocumentId = c.Int(nullable: false),
                        Data = c.String(nullable: false),
                    })
                .PrimaryKey(t => t.DocumentId)
                .ForeignKey("Common.tblXmlDocumentDef", t => t.DocumentId)
                .Index(t => t.DocumentId);
            
            // Each row holds one graph's value for one graph option. Because the key is a
            // surrogate identity, nothing stops the same graph and option pair from appearing
            // twice.
            this.CreateTable(
                "Common.tblGraphGraphOption",
                c => new
                    {
                        GraphGraphOptionId = c.Int(nullable: false, identity: true),
                        GraphId = c.Int(nullable: false),
                        GraphOptionId = c.Int(nullable: false),
                        Value = c.String(),
                    })
                .PrimaryKey(t => t.GraphGraphOptionId)
                .ForeignKey("Common.tblGraph", t => t.GraphId)
                .ForeignKey("dbo.tblGraphOption", t => t.GraphOptionId)
                .Index(t => t.GraphOptionId)
                .Index(t => t.GraphId);
            
            // GraphOptionId is not an identity, so whoever inserts options must supply the ids.
            // Those ids are what Common.tblGraphGraphOption rows refer to. Code is required.
            this.CreateTable(
                "dbo.tblGraphOption",
                c => new
                    {
                        GraphOptionId = c.Int(nullable: false),
                        Code = c.String(nullable: false),
                        DataType = c.Int(nullable: false),
                        IsObligatory = c.Boolean(nullable: false),
                        Category = c.String(),
                        SystemTag = c.String(),
                        // Read by the data scripts below; the 2015 migrations had added it.
                        DefaultValue = c.String(),
                    })
                .PrimaryKey(t => t.GraphOptionId);
            
            // Riders hang off an annuity through a checked, indexed key. PolicyId is required but
            // has no foreign key or index, so nothing checks it against Common.tblPolicy.
            this.CreateTable(
                "Common.tblRider",
                c => new
                    {
                        RiderId = c.Int(nullable: false, identity: true),
                        PolicyId = c.Int(nullable: false),
                        Name = c.String(nullable: false),
                        AnnuityId = c.Int(nullable: false),
                        ProductCode = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.RiderId)
                .ForeignKey("Common.tblAnnuity", t => t.AnnuityId)
                .Index(t => t.AnnuityId);
            
            // This uses the same layout as the other metadata tables but declares no foreign key
            // or index. PolicyId is a plain required int.
            this.CreateTable(
                "Common.tblGenericMetadata",
                c => new
                    {
                        GenericMetadataId = c.Int(nullable: false, identity: true),
                        PolicyId = c.Int(nullable: false),
                        ComponentTypeCode = c.Int(nullable: false),
                        Name = c.Boolean(nullable: false),
                        Value = c.String(),
                        MimeType = c.String(),
                        SystemTag = c.String(),
                    })
                .PrimaryKey(t => t.GenericMetadataId);
            
            // An owner row wraps one participant and carries nothing else. ParticipantId is
            // indexed but not unique, so one participant can have several owner rows.
            this.CreateTable(
                "Common.tblOwner",
                c => new
                    {
                        OwnerId = c.Int(nullable: false, identity: true),
                        ParticipantId = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.OwnerId)
                .ForeignKey("Common.tblParticipant", t => t.ParticipantId)
                .Index(t => t.ParticipantId);
            
            // Portfolio holders have the same shape as owners: one indexed, non-unique key to a
            // participant.
            this.CreateTable(
                "Common.tblPortfolioHolder",
                c => new
                    {
                        PortfolioHolderId = c.Int(nullable: false, identity: true),
                        ParticipantId = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.PortfolioHolderId)
                .ForeignKey("Common.tblParticipant", t => t.ParticipantId)
                .Index(t => t.ParticipantId);
            
            // These are the content files of a template. Filename allows at most 25 characters and
            // ContentType at most 200. Data and Source are required unbounded strings, and
            // CreatedTime and ModifiedTime are required dates.
            this.CreateTable(
                "dbo.tblTemplateContent",
                c => new
                    {
                        TemplateContentId = c.Int(nullable: false, identity: true),
                        TemplateId = c.Int(nullable: false),
                        Filename = c.String(nullable: false, maxLength: 25),
                        ContentType = c.String(nullable: false, maxLength: 200),
                        OutputType = c.String(),
                        RelativePath = c.String(),
                        Data = c.String(nullable: false),
                        Source = c.String(nullable: false),
                        OutputCode = c.Int(nullable: false),
                        CreatedTime = c.DateTime(nullable: false, precision: 0),
                        ModifiedTime = c.DateTime(nullable: false, precision: 0),
                    })
                .PrimaryKey(t => t.TemplateContentId)
                .ForeignKey("dbo.tblTemplate", t => t.TemplateId)
                .Index(t => t.TemplateId);
            
            // A template belongs to one policy. The tblTemplate dropped above had a key to
            // dbo.tblAgent, but this one declares only the PolicyId key.
            this.CreateTable(
                "dbo.tblTemplate",
                c => new
                    {
                        TemplateId = c.Int(nullable: false, identity: true),
                        PolicyId = c.Int(nullable: false),
                        GuideCode = c.Int(nullable: false),
                        FormCode = c.Int(nullable: false),
                        LanguageCode = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.TemplateId)
                .ForeignKey("Common.tblPolicy", t => t.PolicyId)
                .Index(t => t.PolicyId);
            
            // No foreign keys are declared here. CoverageId is a required int, and PolicyId,
            // ConditionCodeId and ParentId are nullable ints, none of them checked against another
            // table. Value is required.
            this.CreateTable(
                "dbo.tblUnderwritingRequirementCondition",
                c => new
                    {
                        UnderwritingRequirementConditionId = c.Int(nullable: false, identity: true),
                        CoverageId = c.Int(nullable: false),
                        PolicyId = c.Int(),
                        ConditionCodeId = c.Int(),
                        ParentId = c.Int(),
                        Value = c.String(nullable: false),
                        RedirectToBeneficiary = c.Boolean(nullable: false),
                    })
                .PrimaryKey(t => t.UnderwritingRequirementConditionId);
            
            // The key is the condition id plus Name, so a condition can carry many requirement
            // names but each name only once. Example: (5, A) and (5, B) can both exist, but a
            // second (5, A) is rejected. Name is required with at most 128 characters.
            this.CreateTable(
                "dbo.tblUnderwritingRequirement",
                c => new
                    {
                        UnderwritingRequirementConditionId = c.Int(nullable: false),
                        Name = c.String(nullable: false, maxLength: 128),
                    })
                .PrimaryKey(t => new { t.UnderwritingRequirementConditionId, t.Name })
                .ForeignKey("dbo.tblUnderwritingRequirementCondition", t => t.UnderwritingRequirementConditionId)
                .Index(t => t.UnderwritingRequirementConditionId);
            
            // Links belong to a section, and each link can in turn have LinkRole rows. Link,
            // LinkRole, SectionLabel and SectionRole all use IndexId as their identity key.
            this.CreateTable(
                "ProductSelector.Link",
                c => new
                    {
                        IndexId = c.Int(nullable: false, identity: true),
                        SectionId = c.Int(nullable: false),
                        ComponentType = c.Int(nullable: false),
                        TypeCode = c.Int(nullable: false),
                        ComponentRole = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.IndexId)
                .ForeignKey("ProductSelector.Section", t => t.SectionId)
                .Index(t => t.SectionId);
            
            // There are role rows per link, with the same ComponentType, TypeCode and
            // ComponentRole columns as Link itself.
            this.CreateTable(
                "ProductSelector.LinkRole",
                c => new
                    {
                        IndexId = c.Int(nullable: false, identity: true),
                        LinkId = c.Int(nullable: false),
                        ComponentType = c.Int(nullable: false),
                        TypeCode = c.Int(nullable: false),
                        ComponentRole = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.IndexId)
                .ForeignKey("ProductSelector.Link", t => t.LinkId)
                .Index(t => t.LinkId);
            
            // Sections form a tree through ParentSectionId, a required key into this same table,
            // so every section must point at an existing section row. Level is a plain int stored
            // beside it, not computed by the database.
            this.CreateTable(
                "ProductSelector.Section",
                c => new
                    {
                        SectionId = c.Int(nullable: false, identity: true),
                        ParentSectionId = c.Int(nullable: false),
                        LanguageCode = c.Int(nullable: false),
                        GuideCode = c.Int(nullable: false),
                        ProductFamilyLabel = c.String(),
                        ComponentLabel = c.String(),
                        Description = c.String(),
                        Flow = c.Int(nullable: false),
                        Group = c.Int(nullable: false),
                        IsSelectable = c.Boolean(nullable: false),
                        ParticipantCount = c.Int(nullable: false),
                        Level = c.Int(nullable: false),
                        ComponentType = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.SectionId)
                .ForeignKey("ProductSelector.Section", t => t.ParentSectionId)
                .Index(t => t.ParentSectionId);
            
            // These are the labels of a section. Position is a required int, and nothing here
            // makes it unique within a section.
            this.CreateTable(
                "ProductSelector.SectionLabel",
                c => new
                    {
                        IndexId = c.Int(nullable: false, identity: true),
                        SectionId = c.Int(nullable: false),
                        Label = c.String(),
                        Position = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.IndexId)
                .ForeignKey("ProductSelector.Section", t => t.SectionId)
                .Index(t => t.SectionId);
            
            // These are per-section role rows, each pairing a ComponentRole with its RoleCount.
            // One section can own many of them.
            this.CreateTable(
                "ProductSelector.SectionRole",
                c => new
                    {
                        IndexId = c.Int(nullable: false, identity: true),
                        SectionId = c.Int(nullable: false),
                        ComponentRole = c.Int(nullable: false),
                        RoleCount = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.IndexId)
                .ForeignKey("ProductSelector.Section", t => t.SectionId)
                .Index(t => t.SectionId);
            
            // The helper is built over the assembly that holds Init, and the dotted .sql names
            // below are handed to it. Everything it gathers is read back with GetScripts once all
            // scripts are added.
            FendeVan.Core.Migrations.ScriptMigrationHelper scriptMigrationHelper = new FendeVan.Core.Migrations.ScriptMigrationHelper(typeof(Init).Assembly);
            // The two product-code scripts go in through a single call, product information first,
            // while each script after them is added on its own. All of them are queued after every
            // CreateTable above.
            scriptMigrationHelper.MergeScriptsAndAdd(new[]
            {
                "FendeVan.Core.Migrations.Scripts.Common.PolicyProductsInformation.sql",
                "FendeVan.Core.Migrations.Scripts.Common.PopulatePolicyProductGroupCodeAndTypeColumnInCommon.sql"
            });
            // Each AddScript call names one script. The order of these calls is the order in which
            // the scripts are handed to the helper.
            scriptMigrationHelper.AddScript("FendeVan.Core.Migrations.Scripts.Common.PopulateMappingIdentifierColumnInCommon.sql");
            // GO is a batch separator that client tools understand and the database server does
            // not, so a script holding GO cannot be sent as one command. This call splits the
            // script at each GO and adds the pieces as separate commands.
            scriptMigrationHelper.SplitScriptByGoStatementAndAddCommandToScriptList("FendeVan.Core.Migrations.Scripts.CoreMigrations.CreateUpdateCaseAuthoritySP.sql");
            // These four scripts are added one by one in the listed order, after the pieces of the
            // split script above.
            scriptMigrationHelper.AddScript("FendeVan.Core.Migrations.Scripts.GraphOptions.CopyGraphGraphOptionForCommon.sql");
			scriptMigrationHelper.AddScript("FendeVan.Core.Migrations.Scripts.Participants.UpdateParticipantWithPortfolioIdForCommon.sql");
            scriptMigrationHelper.AddScript("FendeVan.Core.Migrations.Scripts.Common.FixRopdStructure.sql");
            scriptMigrationHelper.AddScript("FendeVan.Core.Migrations.Scripts.Common.UpdateIsGuestDefaultValueAgent.sql");
            // This script does not go through the helper. ExecuteScripts is called on the
            // migration itself with the executing assembly, which for this code is the same
            // assembly as typeof(Init).Assembly. The script therefore never appears among the
            // commands read back below.
            this.ExecuteScripts(Assembly.GetExecutingAssembly(), @"FendeVan.Core.Migrations.Scripts.EconomicScenario.UpdateHistoricalScenario19702014ToHistoricalScenario1987InCommon.sql");
            // GetScripts hands back everything gathered by the helper as a dictionary of strings.
            Dictionary<string, string> commands = scriptMigrationHelper.GetScripts();
            // For each key, the matching SQL text is looked up and passed to Sql. Sql queues it as
            // a migration operation that EF runs with the rest of Up, after the schema changes
            // queued above.
            foreach (string command in commands.Keys)
            {
                string sql;
                // The key comes from this same dictionary's Keys, so TryGetValue always finds it
                // and sql is never left unset here.
                commands.TryGetValue(command, out sql);
                this.Sql(sql);
            }
        }

        /// <summary>
        /// A ResourceManager built from typeof(Init) reads the resources named after Init's full
        /// type name, where the Target entry is stored.
        /// </summary>
        private readonly ResourceManager Resources = new ResourceManager(typeof(Init));
        
        string IMigrationMetadata.Id
        {
            // EF records the migration under this Id in its history table and orders migrations by
            // comparing Ids. The leading digits therefore decide where this migration falls among
            // the others.
            get { return "201706202056554_Init"; }
        }
        
        string IMigrationMetadata.Source
        {
            // A null Source means no source model snapshot is supplied with this migration.
            get { return null; }
        }
        
        string IMigrationMetadata.Target
        {
            // Target is the model snapshot stored for this migration. EF compares it with the
            // current model to tell whether model changes are still pending.
            get { return Resources.GetString("Target"); }
        }
        
        /// <summary>
        /// Runs the schema in reverse, in three passes: foreign keys, then their indexes, then the
        /// 40 Common and dbo tables Up creates. None of the queued scripts is undone, and nothing
        /// dropped at the start of Up comes back.
        /// </summary>
        public override void Down()
        {
            // Keys go first so that no table is still referenced when its DropTable runs. EF
            // derives each constraint name from the dependent table, the column and the principal
            // table.
            DropForeignKey("dbo.tblUnderwritingRequirement", "UnderwritingRequirementConditionId", "dbo.tblUnderwritingRequirementCondition");
            DropForeignKey("dbo.tblTemplateContent", "TemplateId", "dbo.tblTemplate");
            DropForeignKey("Common.tblPortfolioHolder", "ParticipantId", "Common.tblParticipant");
            DropForeignKey("Common.tblOwner", "ParticipantId", "Common.tblParticipant");
            // Keys from tblTransaction, tblRider and tblGraph into Common.tblAnnuity, plus the
            // annuity's own key to tblPolicy, are dropped here. The remaining annuity references,
            // from tblInsuredAnnuity and tblFundClass, are removed further down.
            DropForeignKey("Common.tblTransaction", "AnnuityId", "Common.tblAnnuity");
            DropForeignKey("Common.tblRider", "AnnuityId", "Common.tblAnnuity");
            DropForeignKey("Common.tblAnnuity", "PolicyId", "Common.tblPolicy");
            DropForeignKey("Common.tblGraph", "AnnuityId", "Common.tblAnnuity");
            DropForeignKey("Common.tblGraph", "PolicyId", "Common.tblPolicy");
            DropForeignKey("Common.tblGraphGraphOption", "GraphOptionId", "dbo.tblGraphOption");
            DropForeignKey("Common.tblGraphGraphOption", "GraphId", "Common.tblGraph");
            DropForeignKey("Common.tblTransaction", "CoverageId", "Common.tblCoverage");
            DropForeignKey("Common.tblCoverage", "PolicyId", "Common.tblPolicy");
            // The self-referencing ParentCoverageId key is removed like any other key.
            DropForeignKey("Common.tblCoverage", "ParentCoverageId", "Common.tblCoverage");
            DropForeignKey("Common.tblInsuredCoverage", "InsuredId", "Common.tblInsured");
            DropForeignKey("Common.tblInsured", "PolicyId", "Common.tblPolicy");
            DropForeignKey("Common.tblXmlDocumentDef", "PolicyId", "Common.tblPolicy");
            DropForeignKey("Common.tblXmlDocumentData", "DocumentId", "Common.tblXmlDocumentDef");
            DropForeignKey("Common.tblTransaction", "PolicyId", "Common.tblPolicy");
            DropForeignKey("Common.tblReport", "PolicyId", "Common.tblPolicy");
            DropForeignKey("Common.tblReportReportOption", "ReportOptionId", "dbo.tblReportOption");
            DropForeignKey("Common.tblReportReportOption", "ReportId", "Common.tblReport");
            DropForeignKey("Common.tblReportMetadata", "ReportId", "Common.tblReport");
            DropForeignKey("Common.tblReportFile", "ReportId", "Common.tblReport");
            DropForeignKey("Common.tblRate", "PolicyId", "Common.tblPolicy");
            DropForeignKey("dbo.tblInvestmentOptionTranslation", "InvestmentOptionId", "dbo.tblInvestmentOption");
            DropForeignKey("Common.tblRate", "InvestmentOptionId", "dbo.tblInvestmentOption");
            // Removing the keys into Common.tblPortfolio, here and in the lines that follow, frees
            // the root table, which has no outgoing keys of its own.
            DropForeignKey("Common.tblPolicy", "PortfolioId", "Common.tblPortfolio");
            DropForeignKey("Common.tblPortfolioStatusHistory", "PortfolioId", "Common.tblPortfolio");
            DropForeignKey("Common.tblPortfolioEApp", "PortfolioId", "Common.tblPortfolio");
            DropForeignKey("Common.tblPortfolioEApp", "PolicyId", "Common.tblPolicy");
            DropForeignKey("Common.tblParticipant", "PortfolioId", "Common.tblPortfolio");
            DropForeignKey("Common.tblPortfolioMetadata", "PortfolioId", "Common.tblPortfolio");
            DropForeignKey("Common.tblPolicyMetadata", "PolicyId", "Common.tblPolicy");
            DropForeignKey("Common.tblBinaryDocumentDef", "PolicyId", "Common.tblPolicy");
            DropForeignKey("Common.tblBinaryDocumentData", "DocumentId", "Common.tblBinaryDocumentDef");
            // From here on, the keys into Common.tblInsured, Common.tblCoverage and
            // Common.tblAnnuity are the last references to those tables.
            DropForeignKey("Common.tblInsured", "ParticipantId", "Common.tblParticipant");
            DropForeignKey("Common.tblInsuredRelation", "ParentInsuredId", "Common.tblInsured");
            DropForeignKey("Common.tblInsuredRelation", "ChildInsuredId", "Common.tblInsured");
            DropForeignKey("Common.tblInsuredAnnuity", "InsuredId", "Common.tblInsured");
            DropForeignKey("Common.tblInsuredAnnuity", "AnnuityId", "Common.tblAnnuity");
            DropForeignKey("Common.tblInsuredCoverage", "CoverageId", "Common.tblCoverage");
            DropForeignKey("Common.tblGraph", "CoverageId", "Common.tblCoverage");
            DropForeignKey("Common.tblDividendOption", "CoverageId", "Common.tblCoverage");
            DropForeignKey("Common.tblFundClass", "AnnuityId", "Common.tblAnnuity");
            DropForeignKey("Common.tblFundClassAssetAllocation", "FundClassId", "Common.tblFundClass");
            // Each index dropped here was made in Up over a foreign-key column and is named by its
            // column list.
            DropIndex("dbo.tblUnderwritingRequirement", new[] { "UnderwritingRequirementConditionId" });
            DropIndex("dbo.tblTemplateContent", new[] { "TemplateId" });
            DropIndex("Common.tblPortfolioHolder", new[] { "ParticipantId" });
            DropIndex("Common.tblOwner", new[] { "ParticipantId" });
            DropIndex("Common.tblRider", new[] { "AnnuityId" });
            DropIndex("Common.tblGraphGraphOption", new[] { "GraphId" });
            DropIndex("Common.tblGraphGraphOption", new[] { "GraphOptionId" });
            DropIndex("Common.tblXmlDocumentData", new[] { "DocumentId" });
            DropIndex("Common.tblXmlDocumentDef", new[] { "PolicyId" });
            DropIndex("Common.tblTransaction", new[] { "PolicyId" });
            DropIndex("Common.tblTransaction", new[] { "CoverageId" });
            DropIndex("Common.tblTransaction", new[] { "AnnuityId" });
            DropIndex("Common.tblReportReportOption", new[] { "ReportOptionId" });
            DropIndex("Common.tblReportReportOption", new[] { "ReportId" });
            DropIndex("Common.tblReportMetadata", new[] { "ReportId" });
            DropIndex("Common.tblReportFile", new[] { "ReportId" });
            DropIndex("Common.tblReport", new[] { "PolicyId" });
            DropIndex("dbo.tblInvestmentOptionTranslation", new[] { "InvestmentOptionId" });
            DropIndex("Common.tblRate", new[] { "InvestmentOptionId" });
            DropIndex("Common.tblRate", new[] { "PolicyId" });
            DropIndex("Common.tblPortfolioStatusHistory", new[] { "PortfolioId" });
            DropIndex("Common.tblPortfolioEApp", new[] { "PolicyId" });
            DropIndex("Common.tblPortfolioEApp", new[] { "PortfolioId" });
            DropIndex("Common.tblPortfolioMetadata", new[] { "PortfolioId" });
            DropIndex("Common.tblPolicyMetadata", new[] { "PolicyId" });
            DropIndex("Common.tblBinaryDocumentData", new[] { "DocumentId" });
            DropIndex("Common.tblBinaryDocumentDef", new[] { "PolicyId" });
            DropIndex("Common.tblPolicy", new[] { "PortfolioId" });
            DropIndex("Common.tblParticipant", new[] { "PortfolioId" });
            DropIndex("Common.tblInsuredRelation", new[] { "ChildInsuredId" });
            DropIndex("Common.tblInsuredRelation", new[] { "ParentInsuredId" });
            DropIndex("Common.tblInsuredAnnuity", new[] { "AnnuityId" });
            DropIndex("Common.tblInsuredAnnuity", new[] { "InsuredId" });
            DropIndex("Common.tblInsured", new[] { "ParticipantId" });
            DropIndex("Common.tblInsured", new[] { "PolicyId" });
            DropIndex("Common.tblInsuredCoverage", new[] { "CoverageId" });
            DropIndex("Common.tblInsuredCoverage", new[] { "InsuredId" });
            DropIndex("Common.tblDividendOption", new[] { "CoverageId" });
            DropIndex("Common.tblCoverage", new[] { "PolicyId" });
            DropIndex("Common.tblCoverage", new[] { "ParentCoverageId" });
            DropIndex("Common.tblGraph", new[] { "CoverageId" });
            DropIndex("Common.tblGraph", new[] { "AnnuityId" });
            DropIndex("Common.tblGraph", new[] { "PolicyId" });
            DropIndex("Common.tblFundClassAssetAllocation", new[] { "FundClassId" });
            DropIndex("Common.tblFundClass", new[] { "AnnuityId" });
            DropIndex("Common.tblAnnuity", new[] { "PolicyId" });
            // Once the keys above are gone, a table that used to be referenced can be dropped
            // before the tables that referenced it.
            DropTable("dbo.tblUnderwritingRequirement");
            DropTable("dbo.tblUnderwritingRequirementCondition");
            // No DropForeignKey above removes dbo.tblTemplate's key to Common.tblPolicy. Dropping
            // tblTemplate here, well before Common.tblPolicy, takes that key with it.
            DropTable("dbo.tblTemplate");
            DropTable("dbo.tblTemplateContent");
            DropTable("Common.tblPortfolioHolder");
            DropTable("Common.tblOwner");
            DropTable("Common.tblGenericMetadata");
            DropTable("Common.tblRider");
            // tblGraphOption is dropped before tblGraphGraphOption, which only works because the
            // key between them was dropped at the top of Down.
            DropTable("dbo.tblGraphOption");
            DropTable("Common.tblGraphGraphOption");
            DropTable("Common.tblXmlDocumentData");
            DropTable("Common.tblXmlDocumentDef");
            DropTable("Common.tblTransaction");
            // The same holds for dbo.tblReportOption ahead of Common.tblReportReportOption.
            DropTable("dbo.tblReportOption");
            DropTable("Common.tblReportReportOption");
            DropTable("Common.tblReportMetadata");
            DropTable("Common.tblReportFile");
            DropTable("Common.tblReport");
            DropTable("dbo.tblInvestmentOptionTranslation");
            DropTable("dbo.tblInvestmentOption");
            DropTable("Common.tblRate");
            DropTable("Common.tblPortfolioStatusHistory");
            DropTable("Common.tblPortfolioEApp");
            DropTable("Common.tblPortfolioMetadata");
            // Portfolio goes before Policy and Participant, which both referenced it, for the same
            // reason.
            DropTable("Common.tblPortfolio");
            DropTable("Common.tblPolicyMetadata");
            DropTable("Common.tblBinaryDocumentData");
            DropTable("Common.tblBinaryDocumentDef");
            DropTable("Common.tblPolicy");
            DropTable("Common.tblParticipant");
            DropTable("Common.tblInsuredRelation");
            DropTable("Common.tblInsuredAnnuity");
            DropTable("Common.tblInsured");
            DropTable("Common.tblInsuredCoverage");
            DropTable("Common.tblDividendOption");
            DropTable("Common.tblCoverage");
            DropTable("Common.tblGraph");
            DropTable("Common.tblFundClassAssetAllocation");
            DropTable("Common.tblFundClass");
            // Annuity is dropped last. By this point, every table created in Up that referenced it
            // has already been dropped.
            DropTable("Common.tblAnnuity");
        }
}
}
