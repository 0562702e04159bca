/*
 * Entity Framework 6 migration that adds four tables to the Snapshot schema and links tblPolicy to
 * the new Epargne table. It then runs SQL scripts embedded in this assembly. Up creates each
 * referenced table before anything points at it. Down undoes the schema changes in reverse
 * dependency order: foreign keys first, then indexes, columns and tables.
 */
namespace FendeVan.Clients.Quanedor.Web.Migrations.IPASnapshotDbContext
{
    using FendeVan.Core.Migrations;
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class Snapshot_L2 : DbMigration
    {
        public override void Up()
        {
            // The foreign key targets Snapshot.tblCoverage, which this migration does not create,
            // so that table must already exist when Up runs. The key column CoverageId is also
            // indexed.
            CreateTable(
                "Snapshot.IEBT2002_ModificationFuture",
                c => new
                    {
                        IdModificationFuture = c.Int(nullable: false),
                        CoverageId = c.Int(nullable: false),
                        Identification = c.Int(nullable: false),
                        Montant = c.Decimal(nullable: false, precision: 19, scale: 2),
                    })
                .PrimaryKey(t => t.IdModificationFuture)
                .ForeignKey("Snapshot.tblCoverage", t => t.CoverageId)
                .Index(t => t.CoverageId);
            
            // Epargne is created before VersementRetrait and before the tblPolicy foreign key,
            // because both point at it. Montant, Occurence, MontantGaranti, RepartitionCapital and
            // CalculPrestationRachat have no nullable: false, so they accept NULL. With precision
            // 5 and scale 2, the rate columns hold at most 999.99.
            CreateTable(
                "Snapshot.IEBT2003_Epargne",
                c => new
                    {
                        IdEpargne = c.Int(nullable: false),
                        Identification = c.Int(nullable: false),
                        Montant = c.Decimal(precision: 19, scale: 2),
                        Occurence = c.Int(),
                        MontantGaranti = c.Decimal(precision: 19, scale: 2),
                        RepartitionCapital = c.Int(),
                        TauxRemunerationTotal = c.Decimal(nullable: false, precision: 5, scale: 2),
                        TauxRemunerationGaranti = c.Decimal(nullable: false, precision: 5, scale: 2),
                        SeverAgeJournee = c.Decimal(nullable: false, precision: 5, scale: 2),
                        Sommaire = c.Int(nullable: false),
                        CalculPrestationRachat = c.Decimal(precision: 5, scale: 2),
                        EstParticiantInactif = c.Boolean(nullable: false),
                        EstRegimeDesactive = c.Boolean(nullable: false),
                        EstEligibleLiquidation = c.Boolean(nullable: false),
                    })
                .PrimaryKey(t => t.IdEpargne);
            
            // Each deposit or withdrawal row must reference an existing Epargne row through
            // IdEpargne. IdFonds has no foreign key here.
            CreateTable(
                "Snapshot.IEBT2004_VersementRetrait",
                c => new
                    {
                        IdVersementRetrait = c.Int(nullable: false),
                        IdEpargne = c.Int(nullable: false),
                        IdFonds = c.Int(nullable: false),
                        Type = c.Int(nullable: false),
                        Montant = c.Decimal(nullable: false, precision: 19, scale: 2),
                    })
                .PrimaryKey(t => t.IdVersementRetrait)
                .ForeignKey("Snapshot.IEBT2003_Epargne", t => t.IdEpargne)
                .Index(t => t.IdEpargne);
            
            // Placement references dbo.IEBT1011_Fonds, outside the Snapshot schema, and
            // Snapshot.tblPolicy. Both must already exist, and each gets an index on its key
            // column.
            CreateTable(
                "Snapshot.IEBT2005_Placement",
                c => new
                    {
                        IdPlacement = c.Int(nullable: false),
                        IdPolice = c.Int(nullable: false),
                        IdFonds = c.Int(nullable: false),
                        Solde = c.Decimal(nullable: false, precision: 5, scale: 2),
                        NbUnitesDisponibles = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.IdPlacement)
                .ForeignKey("dbo.IEBT1011_Fonds", t => t.IdFonds)
                .ForeignKey("Snapshot.tblPolicy", t => t.IdPolice)
                .Index(t => t.IdPolice)
                .Index(t => t.IdFonds);
            
            // Both new columns are nullable, so existing tblPolicy rows receive NULL and need no
            // default value.
            AddColumn("Snapshot.tblPolicy", "EstPlateformeObsolete", c => c.Boolean());
            AddColumn("Snapshot.tblPolicy", "IdEpargne", c => c.Int());
            // The index on IdEpargne is created before the foreign key that uses the same column.
            CreateIndex("Snapshot.tblPolicy", "IdEpargne");
            AddForeignKey("Snapshot.tblPolicy", "IdEpargne", "Snapshot.IEBT2003_Epargne", "IdEpargne");

            // add scripts to create SPs and Functions
            var spScripts = new ScriptMigrationHelper(typeof(Snapshot_L2).Assembly);
            // The argument is a manifest resource name looked up in the assembly that contains
            // this migration.
            spScripts.AddScript("VALVIVIO.IPA.Service.Core.Models.Migrations.Scripts.SnapshotSP15.sql");
            var scripts = spScripts.GetScripts();
            foreach (var item in scripts.Keys)
            {
                string sql;
                // The key comes from the dictionary's own Keys, so the lookup finds a value, and
                // the returned bool is not needed.
                scripts.TryGetValue(item, out sql);
                // Sql queues the script text as an operation of this migration, after the schema
                // operations above.
                this.Sql(sql);
            }
        }
        
        /// <summary>
        /// Foreign keys are dropped before the indexes and tables they involve. Dependent tables
        /// are dropped before the tables they reference, so VersementRetrait goes before Epargne.
        /// </summary>
        public override void Down()
        {
            DropForeignKey("Snapshot.IEBT2005_Placement", "IdPolice", "Snapshot.tblPolicy");
            DropForeignKey("Snapshot.IEBT2005_Placement", "IdFonds", "dbo.IEBT1011_Fonds");
            DropForeignKey("Snapshot.IEBT2004_VersementRetrait", "IdEpargne", "Snapshot.IEBT2003_Epargne");
            DropForeignKey("Snapshot.tblPolicy", "IdEpargne", "Snapshot.IEBT2003_Epargne");
            DropForeignKey("Snapshot.IEBT2002_ModificationFuture", "CoverageId", "Snapshot.tblCoverage");
            DropIndex("Snapshot.IEBT2005_Placement", new[] { "IdFonds" });
            DropIndex("Snapshot.IEBT2005_Placement", new[] { "IdPolice" });
            DropIndex("Snapshot.IEBT2004_VersementRetrait", new[] { "IdEpargne" });
            DropIndex("Snapshot.IEBT2002_ModificationFuture", new[] { "CoverageId" });
            DropIndex("Snapshot.tblPolicy", new[] { "IdEpargne" });
            // Dropping IdEpargne discards any links that policies hold to savings rows.
            DropColumn("Snapshot.tblPolicy", "IdEpargne");
            DropColumn("Snapshot.tblPolicy", "EstPlateformeObsolete");
            DropTable("Snapshot.IEBT2005_Placement");
            DropTable("Snapshot.IEBT2004_VersementRetrait");
            DropTable("Snapshot.IEBT2003_Epargne");
            DropTable("Snapshot.IEBT2002_ModificationFuture");
        }
    }
}
