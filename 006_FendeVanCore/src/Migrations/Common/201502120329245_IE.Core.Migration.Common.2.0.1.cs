namespace FendeVan.Core.Migrations.Common
{
    using System;
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    [GeneratedCode("EntityFramework.Migrations", "6.1.0-30225")]
    public sealed class ElteVikMigrationCommon201 : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(ElteVikMigrationCommon201));
        
        string IMigrationMetadata.Id
        {
            get { return "201502120329245_IE.Core.Migration.Common.2.0.1"; }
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
            DropIndex("Common.tblCaseTransaction", new[] { "CoverageId" });
            CreateTable(
                "Common.tblAnnuity",
                c => new
                    {
                        AnnuityId = c.Int(nullable: false, identity: true),
                        PolicyId = c.Int(nullable: false),
                        ValuationCode = c.Int(nullable: false),
                        CurrentTotalFund = c.Int(nullable: false),
                        InvestmentGrowthCode = c.Int(nullable: false),
                        TransferFundValue = c.Int(),
                        PenaltyFreeAmount = c.Int(),
                        WdlPercentageType = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.AnnuityId)
                .ForeignKey("Common.tblPolicy", t => t.PolicyId)
                .Index(t => t.PolicyId);
            
            CreateTable(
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
            
            CreateTable(
                "Common.tblFundClass",
                c => new
                    {
                        FundClassId = c.Int(nullable: false, identity: true),
                        AnnuityId = c.Int(nullable: false),
                        FundClassCode = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.FundClassId)
                .ForeignKey("Common.tblAnnuity", t => t.AnnuityId)
                .Index(t => t.AnnuityId);
            
            CreateTable(
                "Common.tblFundClassAssetAllocation",
                c => new
                    {
                        FundClassAssetAllocationId = c.Int(nullable: false, identity: true),
                        FundClassId = c.Int(nullable: false),
                        FundCode = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.FundClassAssetAllocationId)
                .ForeignKey("Common.tblFundClass", t => t.FundClassId)
                .Index(t => t.FundClassId);
            
            CreateTable(
                "Common.tblGraphGraphOption",
                c => new
                    {
                        GraphGraphOptionId = c.Int(nullable: false, identity: true),
                        GraphOptionId = c.Int(nullable: false),
                        OptionValue = c.String(),
                        AnnuityId = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.GraphGraphOptionId)
                .ForeignKey("Common.tblAnnuity", t => t.AnnuityId)
                .ForeignKey("dbo.tblGraphOption", t => t.GraphOptionId)
                .Index(t => t.GraphOptionId)
                .Index(t => t.AnnuityId);
            
            CreateTable(
                "dbo.tblGraphOption",
                c => new
                    {
                        GraphOptionId = c.Int(nullable: false, identity: true),
                        GraphOptionCode = c.String(nullable: false),
                        GraphOptionName = c.String(),
                        GraphOptionDescription = c.String(nullable: false),
                    })
                .PrimaryKey(t => t.GraphOptionId);
            
            AddColumn("dbo.tblAgent", "CreatedDate", c => c.DateTime(nullable: false));
            AddColumn("dbo.tblAgent", "ModifiedDate", c => c.DateTime(nullable: false));
            AddColumn("Common.tblCase", "TemplateCode", c => c.Int());
            AddColumn("Common.tblCase", "TemplateOrderCode", c => c.Int());
            AddColumn("Common.tblPolicy", "AnnuitiesCounter", c => c.Int());
            AddColumn("Common.tblCoverage", "PlanType", c => c.Int());
            AddColumn("Common.tblCaseTransaction", "AnnuityId", c => c.Int());
            AddColumn("Common.tblCaseTransaction", "StartYear", c => c.Int());
            AddColumn("Common.tblCaseTransaction", "EndYear", c => c.Int());
            AddColumn("Common.tblCaseTransaction", "Source", c => c.Int());
            AddColumn("Common.tblCaseTransaction", "Destination", c => c.Int());
            AddColumn("Common.tblCaseTransaction", "TransitionRemainingBalanceInLastYear", c => c.Boolean());
            AddColumn("Common.tblCaseTransaction", "Frequency", c => c.Int());
            AddColumn("Common.tblCaseTransaction", "Unit", c => c.Int());
            AddColumn("Common.tblCaseTransaction", "CalcUniqueIdentifier", c => c.Guid(nullable: false, identity: true));
            AddColumn("Common.tblInsured", "BasedOnSpouseAge", c => c.Boolean());
            AlterColumn("Common.tblCaseTransaction", "CoverageId", c => c.Int());
            AlterColumn("Common.tblCaseTransaction", "Mode", c => c.Int());
            CreateIndex("Common.tblCaseTransaction", "AnnuityId");
            CreateIndex("Common.tblCaseTransaction", "CoverageId");
            AddForeignKey("Common.tblCaseTransaction", "AnnuityId", "Common.tblAnnuity", "AnnuityId");
        }
        
        public override void Down()
        {
            DropForeignKey("Common.tblAnnuity", "PolicyId", "Common.tblPolicy");
            DropForeignKey("Common.tblGraphGraphOption", "GraphOptionId", "dbo.tblGraphOption");
            DropForeignKey("Common.tblGraphGraphOption", "AnnuityId", "Common.tblAnnuity");
            DropForeignKey("Common.tblFundClass", "AnnuityId", "Common.tblAnnuity");
            DropForeignKey("Common.tblFundClassAssetAllocation", "FundClassId", "Common.tblFundClass");
            DropForeignKey("Common.tblCaseTransaction", "AnnuityId", "Common.tblAnnuity");
            DropForeignKey("Common.tblInsuredAnnuity", "InsuredId", "Common.tblInsured");
            DropForeignKey("Common.tblInsuredAnnuity", "AnnuityId", "Common.tblAnnuity");
            DropIndex("Common.tblGraphGraphOption", new[] { "AnnuityId" });
            DropIndex("Common.tblGraphGraphOption", new[] { "GraphOptionId" });
            DropIndex("Common.tblFundClassAssetAllocation", new[] { "FundClassId" });
            DropIndex("Common.tblFundClass", new[] { "AnnuityId" });
            DropIndex("Common.tblInsuredAnnuity", new[] { "AnnuityId" });
            DropIndex("Common.tblInsuredAnnuity", new[] { "InsuredId" });
            DropIndex("Common.tblCaseTransaction", new[] { "CoverageId" });
            DropIndex("Common.tblCaseTransaction", new[] { "AnnuityId" });
            DropIndex("Common.tblAnnuity", new[] { "PolicyId" });
            AlterColumn("Common.tblCaseTransaction", "Mode", c => c.Byte());
            AlterColumn("Common.tblCaseTransaction", "CoverageId", c => c.Int(nullable: false));
            DropColumn("Common.tblInsured", "BasedOnSpouseAge");
            DropColumn("Common.tblCaseTransaction", "CalcUniqueIdentifier");
            DropColumn("Common.tblCaseTransaction", "Unit");
            DropColumn("Common.tblCaseTransaction", "Frequency");
            DropColumn("Common.tblCaseTransaction", "TransitionRemainingBalanceInLastYear");
            DropColumn("Common.tblCaseTransaction", "Destination");
            DropColumn("Common.tblCaseTransaction", "Source");
            DropColumn("Common.tblCaseTransaction", "EndYear");
            DropColumn("Common.tblCaseTransaction", "StartYear");
            DropColumn("Common.tblCaseTransaction", "AnnuityId");
            DropColumn("Common.tblCoverage", "PlanType");
            DropColumn("Common.tblPolicy", "AnnuitiesCounter");
            DropColumn("Common.tblCase", "TemplateOrderCode");
            DropColumn("Common.tblCase", "TemplateCode");
            DropColumn("dbo.tblAgent", "ModifiedDate");
            DropColumn("dbo.tblAgent", "CreatedDate");
            DropTable("dbo.tblGraphOption");
            DropTable("Common.tblGraphGraphOption");
            DropTable("Common.tblFundClassAssetAllocation");
            DropTable("Common.tblFundClass");
            DropTable("Common.tblInsuredAnnuity");
            DropTable("Common.tblAnnuity");
            CreateIndex("Common.tblCaseTransaction", "CoverageId");
        }
    }
}
