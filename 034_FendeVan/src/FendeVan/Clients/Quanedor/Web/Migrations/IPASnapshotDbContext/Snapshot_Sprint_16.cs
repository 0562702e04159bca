/*
 * Links policies to a new participation table in the Snapshot schema. Up creates
 * IEBT2006_Participation, then gives tblPolicy an IdParticipation column, an index on it and a
 * foreign key; Down undoes these in reverse, so the constraint and index go before the column and
 * table.
 */
namespace FendeVan.Clients.Quanedor.Web.Migrations.IPASnapshotDbContext
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class Snapshot_Sprint_16 : DbMigration
    {
        public override void Up()
        {
            // No identity on the key, so inserts supply IdParticipation; Taux allows 17 integer
            // digits, TauxCommission 3, as in 999.99.
            CreateTable(
                "Snapshot.IEBT2006_Participation",
                c => new
                    {
                        IdParticipation = c.Int(nullable: false),
                        Compagnie = c.Int(nullable: false),
                        PolicySequence = c.String(maxLength: 50, unicode: false),
                        Taux = c.Decimal(precision: 19, scale: 2),
                        IndicatriceApplicationTaxeProvinciale = c.Boolean(),
                        Nb_DossierExpert = c.Int(nullable: false),
                        NumeroExpertQuanedor = c.Int(),
                        NumeroExpertBellevilleLemay = c.Int(),
                        TauxCommission = c.Decimal(nullable: false, precision: 5, scale: 2),
                    })
                .PrimaryKey(t => t.IdParticipation);
            
            // Nullable, so existing policies stay valid without a participation.
            AddColumn("Snapshot.tblPolicy", "IdParticipation", c => c.Int());
            CreateIndex("Snapshot.tblPolicy", "IdParticipation");
            AddForeignKey("Snapshot.tblPolicy", "IdParticipation", "Snapshot.IEBT2006_Participation", "IdParticipation");
        }
        
        public override void Down()
        {
            // Removed first, since the constraint ties the column to the table.
            DropForeignKey("Snapshot.tblPolicy", "IdParticipation", "Snapshot.IEBT2006_Participation");
            DropIndex("Snapshot.tblPolicy", new[] { "IdParticipation" });
            DropColumn("Snapshot.tblPolicy", "IdParticipation");
            DropTable("Snapshot.IEBT2006_Participation");
        }
    }
}
