/*
 * Up adds the Snapshot.IEBT2008_RenseignementProfessionnel table, with an optional link to
 * dbo.IEBT1020_Profession. It gives Snapshot.tblPolicy a nullable key to that table and adds two
 * one-character text columns to Snapshot.tblCoverage. Down undoes these steps in reverse, removing
 * links and indexes before the columns and table they depend on.
 */
namespace FendeVan.Clients.Quanedor.Web.Migrations.IPASnapshotDbContext
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class Snapshot_L4 : DbMigration
    {
        public override void Up()
        {
            // The table is created first because the foreign key added last points at it. Its key
            // has no identity setting, so inserts must supply IdRenseignementProfessionnel. With
            // precision 7 and scale 2, Revenu holds at most 99999.99.
            CreateTable(
                "Snapshot.IEBT2008_RenseignementProfessionnel",
                c => new
                    {
                        IdRenseignementProfessionnel = c.Int(nullable: false),
                        IdProfession = c.Int(),
                        Classe = c.String(maxLength: 2),
                        EstClasseRelevee = c.Boolean(nullable: false),
                        Revenu = c.Decimal(precision: 7, scale: 2),
                    })
                .PrimaryKey(t => t.IdRenseignementProfessionnel)
                .ForeignKey("dbo.IEBT1020_Profession", t => t.IdProfession)
                .Index(t => t.IdProfession);
            
            // The column is nullable, so existing policy rows get null and need no matching row in
            // the new table.
            AddColumn("Snapshot.tblPolicy", "IdRenseignementProfessionnel", c => c.Int());
            AddColumn("Snapshot.tblCoverage", "PeriodeAttente", c => c.String(maxLength: 1));
            AddColumn("Snapshot.tblCoverage", "PeriodeIndemnisation", c => c.String(maxLength: 1));
            CreateIndex("Snapshot.tblPolicy", "IdRenseignementProfessionnel");
            AddForeignKey("Snapshot.tblPolicy", "IdRenseignementProfessionnel", "Snapshot.IEBT2008_RenseignementProfessionnel", "IdRenseignementProfessionnel");
        }
        
        public override void Down()
        {
            // Both links go first because DropTable at the end cannot remove a table that is still
            // referenced or still referencing.
            DropForeignKey("Snapshot.tblPolicy", "IdRenseignementProfessionnel", "Snapshot.IEBT2008_RenseignementProfessionnel");
            DropForeignKey("Snapshot.IEBT2008_RenseignementProfessionnel", "IdProfession", "dbo.IEBT1020_Profession");
            DropIndex("Snapshot.IEBT2008_RenseignementProfessionnel", new[] { "IdProfession" });
            DropIndex("Snapshot.tblPolicy", new[] { "IdRenseignementProfessionnel" });
            DropColumn("Snapshot.tblCoverage", "PeriodeIndemnisation");
            DropColumn("Snapshot.tblCoverage", "PeriodeAttente");
            DropColumn("Snapshot.tblPolicy", "IdRenseignementProfessionnel");
            DropTable("Snapshot.IEBT2008_RenseignementProfessionnel");
        }
    }
}
