/*
 * Moves graph options from pointing straight at an annuity to pointing at a new graph row that
 * ties together a policy, a coverage and an annuity. Up builds the new table and link before
 * dropping the old AnnuityId column, and Down undoes the steps in mirrored order.
 */
namespace FendeVan.Core.Migrations.CaseTemplate
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class RefactorGraph : DbMigration
    {
        public override void Up()
        {
            // The key and index on AnnuityId must be removed first, because the column itself is
            // dropped at the end of Up.
            DropForeignKey("CaseTemplate.tblGraphGraphOption", "AnnuityId", "CaseTemplate.tblAnnuity");
            DropIndex("CaseTemplate.tblGraphGraphOption", new[] { "AnnuityId" });
            CreateTable(
                "CaseTemplate.tblGraph",
                c => new
                    {
                        GraphId = c.Int(nullable: false, identity: true),
                        PolicyId = c.Int(nullable: false),
                        CoverageId = c.Int(nullable: false),
                        AnnuityId = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.GraphId)
                .ForeignKey("CaseTemplate.tblPolicy", t => t.PolicyId)
                .ForeignKey("CaseTemplate.tblCoverage", t => t.CoverageId)
                .ForeignKey("CaseTemplate.tblAnnuity", t => t.AnnuityId)
                .Index(t => t.PolicyId)
                .Index(t => t.AnnuityId)
                .Index(t => t.CoverageId);
            
            AddColumn("CaseTemplate.tblGraphGraphOption", "GraphId", c => c.Int(nullable: false));
            CreateIndex("CaseTemplate.tblGraphGraphOption", "GraphId");
            AddForeignKey("CaseTemplate.tblGraphGraphOption", "GraphId", "CaseTemplate.tblGraph", "GraphId");
            // AnnuityId is dropped only after the graph link exists; nothing in Up copies its
            // values into GraphId.
            DropColumn("CaseTemplate.tblGraphGraphOption", "AnnuityId");
        }
        
        public override void Down()
        {
            // Down restores AnnuityId first, then drops every key and index on tblGraph or
            // pointing into it before the table itself, since a table still referenced by a
            // foreign key can't be dropped.
            AddColumn("CaseTemplate.tblGraphGraphOption", "AnnuityId", c => c.Int(nullable: false));
            DropForeignKey("CaseTemplate.tblGraph", "AnnuityId", "CaseTemplate.tblAnnuity");
            DropForeignKey("CaseTemplate.tblGraph", "CoverageId", "CaseTemplate.tblCoverage");
            DropForeignKey("CaseTemplate.tblGraph", "PolicyId", "CaseTemplate.tblPolicy");
            DropForeignKey("CaseTemplate.tblGraphGraphOption", "GraphId", "CaseTemplate.tblGraph");
            DropIndex("CaseTemplate.tblGraphGraphOption", new[] { "GraphId" });
            DropIndex("CaseTemplate.tblGraph", new[] { "CoverageId" });
            DropIndex("CaseTemplate.tblGraph", new[] { "AnnuityId" });
            DropIndex("CaseTemplate.tblGraph", new[] { "PolicyId" });
            DropColumn("CaseTemplate.tblGraphGraphOption", "GraphId");
            DropTable("CaseTemplate.tblGraph");
            // The old index and annuity key are rebuilt only after tblGraph is gone, giving back
            // the shape Up started from.
            CreateIndex("CaseTemplate.tblGraphGraphOption", "AnnuityId");
            AddForeignKey("CaseTemplate.tblGraphGraphOption", "AnnuityId", "CaseTemplate.tblAnnuity", "AnnuityId");
        }
    }
}
