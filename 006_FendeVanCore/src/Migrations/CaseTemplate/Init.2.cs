using System.Data.Entity.Migrations;
using System.Data.Entity.Migrations.Infrastructure;
using System.Resources;

namespace FendeVan.Core.Migrations.CaseTemplate
{
    public sealed partial class Init : DbMigration, IMigrationMetadata
    {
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
