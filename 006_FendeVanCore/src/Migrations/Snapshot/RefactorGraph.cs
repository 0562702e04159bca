namespace FendeVan.Core.Migrations.Snapshot
{
    using System;
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    [GeneratedCode("EntityFramework.Migrations", "6.1.1-30610")]
    public sealed class RefactorGraph : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(RefactorGraph));
        
        string IMigrationMetadata.Id
        {
            get { return "201507021528319_RefactorGraph"; }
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
            DropForeignKey("Snapshot.tblGraphGraphOption", "AnnuityId", "Snapshot.tblAnnuity");
            DropIndex("Snapshot.tblGraphGraphOption", new[] { "AnnuityId" });
            CreateTable(
                "Snapshot.tblGraph",
                c => new
                    {
                        GraphId = c.Int(nullable: false, identity: true),
                        PolicyId = c.Int(),
                        CoverageId = c.Int(),
                        AnnuityId = c.Int(),
                    })
                .PrimaryKey(t => t.GraphId)
                .ForeignKey("Snapshot.tblPolicy", t => t.PolicyId)
                .ForeignKey("Snapshot.tblCoverage", t => t.CoverageId)
                .ForeignKey("Snapshot.tblAnnuity", t => t.AnnuityId)
                .Index(t => t.PolicyId)
                .Index(t => t.AnnuityId)
                .Index(t => t.CoverageId);
            
            AddColumn("Snapshot.tblGraphGraphOption", "GraphId", c => c.Int(nullable: false));
            // Existing option rows go to a graph made for their annuity, so the foreign key holds.
            Sql("INSERT INTO Snapshot.tblGraph (AnnuityId) SELECT DISTINCT AnnuityId FROM Snapshot.tblGraphGraphOption");
            Sql("UPDATE Snapshot.tblGraphGraphOption SET GraphId = (SELECT g.GraphId FROM Snapshot.tblGraph g WHERE g.AnnuityId = Snapshot.tblGraphGraphOption.AnnuityId)");
            CreateIndex("Snapshot.tblGraphGraphOption", "GraphId");
            AddForeignKey("Snapshot.tblGraphGraphOption", "GraphId", "Snapshot.tblGraph", "GraphId");
            DropColumn("Snapshot.tblGraphGraphOption", "AnnuityId");
        }
        
        public override void Down()
        {
            AddColumn("Snapshot.tblGraphGraphOption", "AnnuityId", c => c.Int(nullable: false));
            DropForeignKey("Snapshot.tblGraph", "AnnuityId", "Snapshot.tblAnnuity");
            DropForeignKey("Snapshot.tblGraph", "CoverageId", "Snapshot.tblCoverage");
            DropForeignKey("Snapshot.tblGraph", "PolicyId", "Snapshot.tblPolicy");
            DropForeignKey("Snapshot.tblGraphGraphOption", "GraphId", "Snapshot.tblGraph");
            DropIndex("Snapshot.tblGraphGraphOption", new[] { "GraphId" });
            DropIndex("Snapshot.tblGraph", new[] { "CoverageId" });
            DropIndex("Snapshot.tblGraph", new[] { "AnnuityId" });
            DropIndex("Snapshot.tblGraph", new[] { "PolicyId" });
            DropColumn("Snapshot.tblGraphGraphOption", "GraphId");
            DropTable("Snapshot.tblGraph");
            CreateIndex("Snapshot.tblGraphGraphOption", "AnnuityId");
            AddForeignKey("Snapshot.tblGraphGraphOption", "AnnuityId", "Snapshot.tblAnnuity", "AnnuityId");
        }
    }
}
