namespace FendeVan.Core.Migrations.Common
{
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    public sealed partial class Init : DbMigration, IMigrationMetadata
    {
        /// <summary>
        /// The migration's Target model comes from resources looked up under this type's name, so
        /// renaming or moving the class changes which resources are found.
        /// </summary>
        private readonly ResourceManager Resources = new ResourceManager(typeof(Init));
        
        /// <summary>
        /// EF orders migrations by this Id and records it in the migrations history table. Changing
        /// it makes EF treat this as a different, unapplied migration.
        /// </summary>
        string IMigrationMetadata.Id
        {
            get { return "201706202056554_Init"; }
        }
        
        /// <summary>
        /// A null Source means no model snapshot is carried from before this migration.
        /// </summary>
        string IMigrationMetadata.Source
        {
            get { return null; }
        }
        
        /// <summary>
        /// This is the model EF compares against when checking whether the database matches the
        /// code after this migration. It must stay in step with the tables created here.
        /// </summary>
        string IMigrationMetadata.Target
        {
            get { return Resources.GetString("Target"); }
        }
        
        /// <summary>
        /// Rolling back deletes every row in these tables along with their schema. Objects are
        /// removed in three passes: foreign keys, then indexes, then tables. Because every
        /// constraint is gone before the first DropTable, the tables can be dropped in any order,
        /// including a parent before its child.
        /// </summary>
        public override void Down()
        {
            // Every foreign key between these tables must be dropped here. If one is left, the
            // DropTable on its referenced table fails, whatever the order below.
            DropForeignKey("dbo.tblUnderwritingRequirement", "UnderwritingRequirementConditionId", "dbo.tblUnderwritingRequirementCondition");
            DropForeignKey("dbo.tblTemplateContent", "TemplateId", "dbo.tblTemplate");
            DropForeignKey("Common.tblPortfolioHolder", "ParticipantId", "Common.tblParticipant");
            DropForeignKey("Common.tblOwner", "ParticipantId", "Common.tblParticipant");
            DropForeignKey("Common.tblTransaction", "AnnuityId", "Common.tblAnnuity");
            DropForeignKey("Common.tblRider", "AnnuityId", "Common.tblAnnuity");
            DropForeignKey("Common.tblAnnuity", "PolicyId", "Common.tblPolicy");
            DropForeignKey("Common.tblGraph", "AnnuityId", "Common.tblAnnuity");
            DropForeignKey("Common.tblGraph", "PolicyId", "Common.tblPolicy");
            DropForeignKey("Common.tblGraphGraphOption", "GraphOptionId", "dbo.tblGraphOption");
            DropForeignKey("Common.tblGraphGraphOption", "GraphId", "Common.tblGraph");
            DropForeignKey("Common.tblTransaction", "CoverageId", "Common.tblCoverage");
            DropForeignKey("Common.tblCoverage", "PolicyId", "Common.tblPolicy");
            // This key is self-referencing on tblCoverage. It still has to be dropped explicitly,
            // because the table's own DropTable comes later.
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
            // tblInvestmentOption lives in dbo but is referenced from both dbo and Common. Both of
            // these keys must go before it is dropped.
            DropForeignKey("dbo.tblInvestmentOptionTranslation", "InvestmentOptionId", "dbo.tblInvestmentOption");
            DropForeignKey("Common.tblRate", "InvestmentOptionId", "dbo.tblInvestmentOption");
            DropForeignKey("Common.tblPolicy", "PortfolioId", "Common.tblPortfolio");
            DropForeignKey("Common.tblPortfolioStatusHistory", "PortfolioId", "Common.tblPortfolio");
            DropForeignKey("Common.tblPortfolioEApp", "PortfolioId", "Common.tblPortfolio");
            DropForeignKey("Common.tblPortfolioEApp", "PolicyId", "Common.tblPolicy");
            DropForeignKey("Common.tblParticipant", "PortfolioId", "Common.tblPortfolio");
            DropForeignKey("Common.tblPortfolioMetadata", "PortfolioId", "Common.tblPortfolio");
            DropForeignKey("Common.tblPolicyMetadata", "PolicyId", "Common.tblPolicy");
            DropForeignKey("Common.tblBinaryDocumentDef", "PolicyId", "Common.tblPolicy");
            DropForeignKey("Common.tblBinaryDocumentData", "DocumentId", "Common.tblBinaryDocumentDef");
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
            // The indexes on the foreign-key columns are dropped one by one, after their
            // constraints. Each column array must name the same columns as the index that was
            // created.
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
            // No foreign keys remain at this point. That is why parent tables such as tblTemplate
            // and tblUnderwritingRequirementCondition can be dropped ahead of the tables that
            // referenced them.
            DropTable("dbo.tblUnderwritingRequirement");
            DropTable("dbo.tblUnderwritingRequirementCondition");
            DropTable("dbo.tblTemplate");
            DropTable("dbo.tblTemplateContent");
            DropTable("Common.tblPortfolioHolder");
            DropTable("Common.tblOwner");
            DropTable("Common.tblGenericMetadata");
            DropTable("Common.tblRider");
            DropTable("dbo.tblGraphOption");
            DropTable("Common.tblGraphGraphOption");
            DropTable("Common.tblXmlDocumentData");
            DropTable("Common.tblXmlDocumentDef");
            DropTable("Common.tblTransaction");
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
            // tblPortfolio was referenced by tblPolicy, tblParticipant and its status history,
            // e-app and metadata tables. It is dropped here only because all of those keys went
            // first.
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
            DropTable("Common.tblAnnuity");
        }
    }
}
