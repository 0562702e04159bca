namespace FendeVan.Core.Migrations.CaseTemplate
{
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    [GeneratedCode("EntityFramework.Migrations", "6.1.0-30225")]
    public sealed partial class ElteVikMigrationCaseTemplate201 : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(ElteVikMigrationCaseTemplate201));
        
        string IMigrationMetadata.Id
        {
            get { return "201502120345261_IE.Core.Migration.CaseTemplate.2.0.1"; }
        }
        
        string IMigrationMetadata.Source
        {
            get { return null; }
        }
        
        string IMigrationMetadata.Target
        {
            get { return Resources.GetString("Target"); }
        }
        
        public override void Down()
        {
            DropForeignKey("CaseTemplate.tblCase", "AgentId", "dbo.tblAgent");
            DropForeignKey("CaseTemplate.tblPolicy", "CaseId", "CaseTemplate.tblCase");
            DropForeignKey("CaseTemplate.tblXmlDocumentDef", "PolicyId", "CaseTemplate.tblPolicy");
            DropForeignKey("CaseTemplate.tblXmlDocumentData", "DocumentId", "CaseTemplate.tblXmlDocumentDef");
            DropForeignKey("CaseTemplate.tblReport", "PolicyId", "CaseTemplate.tblPolicy");
            DropForeignKey("CaseTemplate.tblReportReportOption", "ReportOptionId", "dbo.tblReportOption");
            DropForeignKey("CaseTemplate.tblReportReportOption", "ReportId", "CaseTemplate.tblReport");
            DropForeignKey("CaseTemplate.tblReportFile", "ReportId", "CaseTemplate.tblReport");
            DropForeignKey("CaseTemplate.tblBinaryDocumentDef", "PolicyId", "CaseTemplate.tblPolicy");
            DropForeignKey("CaseTemplate.tblBinaryDocumentData", "DocumentId", "CaseTemplate.tblBinaryDocumentDef");
            DropForeignKey("CaseTemplate.tblAnnuity", "PolicyId", "CaseTemplate.tblPolicy");
            DropForeignKey("CaseTemplate.tblGraphGraphOption", "GraphOptionId", "dbo.tblGraphOption");
            DropForeignKey("CaseTemplate.tblGraphGraphOption", "AnnuityId", "CaseTemplate.tblAnnuity");
            DropForeignKey("CaseTemplate.tblFundClass", "AnnuityId", "CaseTemplate.tblAnnuity");
            DropForeignKey("CaseTemplate.tblFundClassAssetAllocation", "FundClassId", "CaseTemplate.tblFundClass");
            DropForeignKey("CaseTemplate.tblCaseTransaction", "AnnuityId", "CaseTemplate.tblAnnuity");
            DropForeignKey("CaseTemplate.tblCaseTransaction", "CoverageId", "CaseTemplate.tblCoverage");
            DropForeignKey("CaseTemplate.tblCoverage", "PolicyId", "CaseTemplate.tblPolicy");
            DropForeignKey("CaseTemplate.tblCoverage", "ParentCoverageId", "CaseTemplate.tblCoverage");
            DropForeignKey("CaseTemplate.tblInsuredCoverage", "InsuredId", "CaseTemplate.tblInsured");
            DropForeignKey("CaseTemplate.tblInsured", "PolicyId", "CaseTemplate.tblPolicy");
            DropForeignKey("CaseTemplate.tblInsuredAnnuity", "InsuredId", "CaseTemplate.tblInsured");
            DropForeignKey("CaseTemplate.tblInsuredAnnuity", "AnnuityId", "CaseTemplate.tblAnnuity");
            DropForeignKey("CaseTemplate.tblInsuredCoverage", "CoverageId", "CaseTemplate.tblCoverage");
            DropForeignKey("CaseTemplate.tblCaseStatusHistory", "CaseId", "CaseTemplate.tblCase");
            DropForeignKey("CaseTemplate.tblCase", "BusinessCardId", "dbo.tblBusinessCard");
            DropIndex("CaseTemplate.tblXmlDocumentData", new[] { "DocumentId" });
            DropIndex("CaseTemplate.tblXmlDocumentDef", new[] { "PolicyId" });
            DropIndex("CaseTemplate.tblReportReportOption", new[] { "ReportOptionId" });
            DropIndex("CaseTemplate.tblReportReportOption", new[] { "ReportId" });
            DropIndex("CaseTemplate.tblReportFile", new[] { "ReportId" });
            DropIndex("CaseTemplate.tblReport", new[] { "PolicyId" });
            DropIndex("CaseTemplate.tblBinaryDocumentData", new[] { "DocumentId" });
            DropIndex("CaseTemplate.tblBinaryDocumentDef", new[] { "PolicyId" });
            DropIndex("CaseTemplate.tblGraphGraphOption", new[] { "AnnuityId" });
            DropIndex("CaseTemplate.tblGraphGraphOption", new[] { "GraphOptionId" });
            DropIndex("CaseTemplate.tblFundClassAssetAllocation", new[] { "FundClassId" });
            DropIndex("CaseTemplate.tblFundClass", new[] { "AnnuityId" });
            DropIndex("CaseTemplate.tblInsuredAnnuity", new[] { "AnnuityId" });
            DropIndex("CaseTemplate.tblInsuredAnnuity", new[] { "InsuredId" });
            DropIndex("CaseTemplate.tblInsured", new[] { "PolicyId" });
            DropIndex("CaseTemplate.tblInsuredCoverage", new[] { "CoverageId" });
            DropIndex("CaseTemplate.tblInsuredCoverage", new[] { "InsuredId" });
            DropIndex("CaseTemplate.tblCoverage", new[] { "PolicyId" });
            DropIndex("CaseTemplate.tblCoverage", new[] { "ParentCoverageId" });
            DropIndex("CaseTemplate.tblCaseTransaction", new[] { "CoverageId" });
            DropIndex("CaseTemplate.tblCaseTransaction", new[] { "AnnuityId" });
            DropIndex("CaseTemplate.tblAnnuity", new[] { "PolicyId" });
            DropIndex("CaseTemplate.tblPolicy", new[] { "CaseId" });
            DropIndex("CaseTemplate.tblCaseStatusHistory", new[] { "CaseId" });
            DropIndex("CaseTemplate.tblCase", new[] { "BusinessCardId" });
            DropIndex("CaseTemplate.tblCase", new[] { "AgentId" });
            DropTable("CaseTemplate.tblXmlDocumentData");
            DropTable("CaseTemplate.tblXmlDocumentDef");
            DropTable("CaseTemplate.tblReportReportOption");
            DropTable("CaseTemplate.tblReportFile");
            DropTable("CaseTemplate.tblReport");
            DropTable("CaseTemplate.tblBinaryDocumentData");
            DropTable("CaseTemplate.tblBinaryDocumentDef");
            DropTable("CaseTemplate.tblGraphGraphOption");
            DropTable("CaseTemplate.tblFundClassAssetAllocation");
            DropTable("CaseTemplate.tblFundClass");
            DropTable("CaseTemplate.tblInsuredAnnuity");
            DropTable("CaseTemplate.tblInsured");
            DropTable("CaseTemplate.tblInsuredCoverage");
            DropTable("CaseTemplate.tblCoverage");
            DropTable("CaseTemplate.tblCaseTransaction");
            DropTable("CaseTemplate.tblAnnuity");
            DropTable("CaseTemplate.tblPolicy");
            DropTable("CaseTemplate.tblCaseStatusHistory");
            DropTable("CaseTemplate.tblCase");
        }
    }
}
