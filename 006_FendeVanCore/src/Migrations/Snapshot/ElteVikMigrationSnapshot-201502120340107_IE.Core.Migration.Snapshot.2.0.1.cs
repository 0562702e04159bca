namespace FendeVan.Core.Migrations.Snapshot
{
    using System;
    using System.Data.Entity.Migrations;
    using System.Resources;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("EntityFramework.Migrations", "6.1.0-30225")]
    public sealed class ElteVikMigrationSnapshot201 : DbMigration, System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(ElteVikMigrationSnapshot201));
        
        public override void Up()
        {
            DropIndex("Snapshot.tblCaseTransaction", new[] { "CoverageId" });
            CreateTable(
                "Snapshot.tblAnnuity",
                c => new
                    {
                        AnnuityId = c.Int(nullable: false),
                        PolicyId = c.Int(nullable: false),
                        CustomizationId = c.Int(nullable: false),
                        MasterId = c.Int(nullable: false),
                        AgencyId = c.Int(nullable: false),
                        BranchId = c.Int(),
                        DistributorId = c.Int(),
                        UserId = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.AnnuityId)
                .ForeignKey("Snapshot.tblPolicy", t => t.PolicyId)
                .Index(t => t.PolicyId);
            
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
                "Snapshot.tblFundClass",
                c => new
                    {
                        FundClassId = c.Int(nullable: false),
                        AnnuityId = c.Int(nullable: false),
                        FundId = c.Int(nullable: false),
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
                "Snapshot.tblGraphGraphOption",
                c => new
                    {
                        GraphGraphOptionId = c.Int(nullable: false),
                        GraphOptionId = c.Int(nullable: false),
                        Value = c.String(),
                        AnnuityId = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.GraphGraphOptionId)
                .ForeignKey("Snapshot.tblAnnuity", t => t.AnnuityId)
                .ForeignKey("dbo.tblGraphOption", t => t.GraphOptionId)
                .Index(t => t.GraphOptionId)
                .Index(t => t.AnnuityId);
            
            AddColumn("Snapshot.tblCase", "TemplateCode", c => c.Int());
            AddColumn("Snapshot.tblCase", "TemplateOrderCode", c => c.Int());
            AddColumn("Snapshot.tblPolicy", "AnnuitiesCounter", c => c.Int());
            AddColumn("Snapshot.tblCoverage", "PlanType", c => c.Int());
            AddColumn("Snapshot.tblCaseTransaction", "AnnuityId", c => c.Int());
            AddColumn("Snapshot.tblCaseTransaction", "StartYear", c => c.Int());
            AddColumn("Snapshot.tblCaseTransaction", "EndYear", c => c.Int());
            AddColumn("Snapshot.tblCaseTransaction", "Source", c => c.Int());
            AddColumn("Snapshot.tblCaseTransaction", "Destination", c => c.Int());
            AddColumn("Snapshot.tblCaseTransaction", "TransitionRemainingBalanceInLastYear", c => c.Boolean());
            AddColumn("Snapshot.tblCaseTransaction", "Frequency", c => c.Int());
            AddColumn("Snapshot.tblCaseTransaction", "Unit", c => c.Int());
            AddColumn("Snapshot.tblCaseTransaction", "CalcUniqueIdentifier", c => c.Guid(nullable: false));
            AddColumn("Snapshot.tblInsured", "BasedOnSpouseAge", c => c.Boolean());
            AlterColumn("Snapshot.tblCaseTransaction", "CoverageId", c => c.Int());
            AlterColumn("Snapshot.tblCaseTransaction", "Mode", c => c.Int());
            CreateIndex("Snapshot.tblCaseTransaction", "AnnuityId");
            CreateIndex("Snapshot.tblCaseTransaction", "CoverageId");
            AddForeignKey("Snapshot.tblCaseTransaction", "AnnuityId", "Snapshot.tblAnnuity", "AnnuityId");
        }
        
        public override void Down()
        {
            DropForeignKey("Snapshot.tblAnnuity", "PolicyId", "Snapshot.tblPolicy");
            DropForeignKey("Snapshot.tblGraphGraphOption", "GraphOptionId", "dbo.tblGraphOption");
            DropForeignKey("Snapshot.tblGraphGraphOption", "AnnuityId", "Snapshot.tblAnnuity");
            DropForeignKey("Snapshot.tblFundClass", "AnnuityId", "Snapshot.tblAnnuity");
            DropForeignKey("Snapshot.tblFundClassAssetAllocation", "FundClassId", "Snapshot.tblFundClass");
            DropForeignKey("Snapshot.tblCaseTransaction", "AnnuityId", "Snapshot.tblAnnuity");
            DropForeignKey("Snapshot.tblInsuredAnnuity", "InsuredId", "Snapshot.tblInsured");
            DropForeignKey("Snapshot.tblInsuredAnnuity", "AnnuityId", "Snapshot.tblAnnuity");
            DropIndex("Snapshot.tblGraphGraphOption", new[] { "AnnuityId" });
            DropIndex("Snapshot.tblGraphGraphOption", new[] { "GraphOptionId" });
            DropIndex("Snapshot.tblFundClassAssetAllocation", new[] { "FundClassId" });
            DropIndex("Snapshot.tblFundClass", new[] { "AnnuityId" });
            DropIndex("Snapshot.tblInsuredAnnuity", new[] { "AnnuityId" });
            DropIndex("Snapshot.tblInsuredAnnuity", new[] { "InsuredId" });
            DropIndex("Snapshot.tblCaseTransaction", new[] { "CoverageId" });
            DropIndex("Snapshot.tblCaseTransaction", new[] { "AnnuityId" });
            DropIndex("Snapshot.tblAnnuity", new[] { "PolicyId" });
            AlterColumn("Snapshot.tblCaseTransaction", "Mode", c => c.Byte());
            AlterColumn("Snapshot.tblCaseTransaction", "CoverageId", c => c.Int(nullable: false));
            DropColumn("Snapshot.tblInsured", "BasedOnSpouseAge");
            DropColumn("Snapshot.tblCaseTransaction", "CalcUniqueIdentifier");
            DropColumn("Snapshot.tblCaseTransaction", "Unit");
            DropColumn("Snapshot.tblCaseTransaction", "Frequency");
            DropColumn("Snapshot.tblCaseTransaction", "TransitionRemainingBalanceInLastYear");
            DropColumn("Snapshot.tblCaseTransaction", "Destination");
            DropColumn("Snapshot.tblCaseTransaction", "Source");
            DropColumn("Snapshot.tblCaseTransaction", "EndYear");
            DropColumn("Snapshot.tblCaseTransaction", "StartYear");
            DropColumn("Snapshot.tblCaseTransaction", "AnnuityId");
            DropColumn("Snapshot.tblCoverage", "PlanType");
            DropColumn("Snapshot.tblPolicy", "AnnuitiesCounter");
            DropColumn("Snapshot.tblCase", "TemplateOrderCode");
            DropColumn("Snapshot.tblCase", "TemplateCode");
            DropTable("Snapshot.tblGraphGraphOption");
            DropTable("Snapshot.tblFundClassAssetAllocation");
            DropTable("Snapshot.tblFundClass");
            DropTable("Snapshot.tblInsuredAnnuity");
            DropTable("Snapshot.tblAnnuity");
            CreateIndex("Snapshot.tblCaseTransaction", "CoverageId");
        }
        
        string System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata.Id
        {
            get { return "201502120340107_IE.Core.Migration.Snapshot.2.0.1"; }
        }
        
        string System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata.Source
        {
            get { return null; }
        }
        
        string System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata.Target
        {
            get { return Resources.GetString("Target"); }
        }
    }
}
