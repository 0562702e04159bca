/*
 * Moves graph options from belonging directly to an annuity to belonging to a new graph row, which
 * can point to a policy, an annuity or a coverage. Up creates tblGraph and makes one graph for
 * each annuity already used by options. It then repoints each option at that graph and drops the
 * old AnnuityId link. Down rebuilds the AnnuityId link and drops the graph table.
 */
namespace FendeVan.Core.Migrations.Common
{
    using System;
    using System.Data.Entity.Migrations;
    
    public sealed partial class RefactorGraph : DbMigration
    {
        public override void Up()
        {
            // The old foreign key and index must go before AnnuityId is dropped at the end of Up.
            DropForeignKey("Common.tblGraphGraphOption", "AnnuityId", "Common.tblAnnuity");
            DropIndex("Common.tblGraphGraphOption", new[] { "AnnuityId" });
            CreateTable(
                "Common.tblGraph",
                c => new
                    {
                        GraphId = c.Int(nullable: false, identity: true),
                        PolicyId = c.Int(),
                        AnnuityId = c.Int(),
                        CoverageId = c.Int(),
                    })
                .PrimaryKey(t => t.GraphId)
                .ForeignKey("Common.tblPolicy", t => t.PolicyId)
                .ForeignKey("Common.tblCoverage", t => t.CoverageId)
                .ForeignKey("Common.tblAnnuity", t => t.AnnuityId)
                .Index(t => t.PolicyId)
                .Index(t => t.AnnuityId)
                .Index(t => t.CoverageId);
            
            // Non-nullable with no default, so existing option rows get 0, then the graph made here
            // for their annuity, so the new foreign key holds.
            AddColumn("Common.tblGraphGraphOption", "GraphId", c => c.Int(nullable: false));
            // Makes one graph per distinct annuity. For example, options with AnnuityId 5, 5 and 7
            // yield two graphs, and both options with 5 share one of them.
            Sql("INSERT INTO Common.tblGraph (AnnuityId) SELECT DISTINCT AnnuityId FROM Common.tblGraphGraphOption");
            // This must run before AnnuityId is dropped, since the subquery matches on that
            // column.
            Sql("UPDATE Common.tblGraphGraphOption SET GraphId = (SELECT g.GraphId FROM Common.tblGraph g WHERE g.AnnuityId = Common.tblGraphGraphOption.AnnuityId)");
            CreateIndex("Common.tblGraphGraphOption", "GraphId");
            AddForeignKey("Common.tblGraphGraphOption", "GraphId", "Common.tblGraph", "GraphId");
            DropColumn("Common.tblGraphGraphOption", "AnnuityId");
        }
        
        public override void Down()
        {
            AddColumn("Common.tblGraphGraphOption", "AnnuityId", c => c.Int(nullable: false));
            // Foreign keys go before the indexes. The option's GraphId key goes before tblGraph is
            // dropped, because the table can't be dropped while it is referenced.
            DropForeignKey("Common.tblGraph", "AnnuityId", "Common.tblAnnuity");
            DropForeignKey("Common.tblGraph", "CoverageId", "Common.tblCoverage");
            DropForeignKey("Common.tblGraph", "PolicyId", "Common.tblPolicy");
            DropForeignKey("Common.tblGraphGraphOption", "GraphId", "Common.tblGraph");
            DropIndex("Common.tblGraphGraphOption", new[] { "GraphId" });
            DropIndex("Common.tblGraph", new[] { "CoverageId" });
            DropIndex("Common.tblGraph", new[] { "AnnuityId" });
            DropIndex("Common.tblGraph", new[] { "PolicyId" });
            DropColumn("Common.tblGraphGraphOption", "GraphId");
            DropTable("Common.tblGraph");
            CreateIndex("Common.tblGraphGraphOption", "AnnuityId");
            AddForeignKey("Common.tblGraphGraphOption", "AnnuityId", "Common.tblAnnuity", "AnnuityId");
        }
    }
}
