namespace FendeVan.Core.Migrations.Snapshot
{
    using System.Data.Entity.Migrations;
    
    public partial class Init : DbMigration
    {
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
