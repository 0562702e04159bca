/*
 * Extends the Snapshot schema: Up creates IEBT2007_ProjectionPerso, keyed by an identity column
 * and pointing at a projection column in dbo and at a policy, then adds a required integer to
 * tblCoverage. Down removes the foreign key, indexes and column before dropping the table.
 */
namespace FendeVan.Clients.Quanedor.Web.Migrations.IPASnapshotDbContext
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class Snapshot_LMG : DbMigration
    {
        public override void Up()
        {
            // Neither foreign key cascades, so a policy or projection column still referenced here
            // cannot be deleted.
            CreateTable(
                "Snapshot.IEBT2007_ProjectionPerso",
                c => new
                    {
                        IdProjectionPerso = c.Int(nullable: false, identity: true),
                        IdColonneProjection = c.Int(nullable: false),
                        PoliceId = c.Int(nullable: false),
                        IdUtilisateur = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.IdProjectionPerso)
                .ForeignKey("dbo.IEBT1017_ColonneProjection", t => t.IdColonneProjection, cascadeDelete: false)
                .ForeignKey("Snapshot.tblPolicy", t => t.PoliceId, cascadeDelete: false)
                .Index(t => t.PoliceId)
                .Index(t => t.IdColonneProjection);
            
            // Required, so every existing coverage row needs a value when the column is added.
            AddColumn("Snapshot.tblCoverage", "CodeProduitSupplementaire", c => c.Int(nullable: false));
        }
        
        public override void Down()
        {
            DropForeignKey("Snapshot.IEBT2007_ProjectionPerso", "PoliceId", "Snapshot.tblPolicy");
            DropIndex("Snapshot.IEBT2007_ProjectionPerso", new[] { "IdColonneProjection" });
            DropIndex("Snapshot.IEBT2007_ProjectionPerso", new[] { "PoliceId" });
            DropColumn("Snapshot.tblCoverage", "CodeProduitSupplementaire");
            DropTable("Snapshot.IEBT2007_ProjectionPerso");
        }
    }
}
