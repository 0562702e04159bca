/*
 * Defines an Entity Framework 6 code-first migration that adds seven tables across the Common and
 * dbo schemas and three nullable columns on existing tables, then runs SQL scripts supplied by a
 * helper. Up records its schema operations in call order and passes each script text to Sql last,
 * so the scripts run after the new tables exist. Down removes foreign keys first, then indexes,
 * columns and tables, so no table is dropped while another still references it. The designer part
 * supplies the migration Id and target model.
 */
using FendeVan.Core.Migrations;

namespace FendeVan.Clients.Quanedor.Web.Migrations.IPAFendeVanDbContext
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class Common_L2 : DbMigration
    {
        public override void Up()
        {
            // Identity makes the database assign IdModificationFuture. Precision 19 with scale 2
            // keeps two decimals, so 1234.5 is stored as 1234.50. The index on CoverageId backs
            // the foreign key to tblCoverage.
            CreateTable(
                "Common.IEBT2002_ModificationFuture",
                c => new
                    {
                        IdModificationFuture = c.Int(nullable: false, identity: true),
                        CoverageId = c.Int(nullable: false),
                        Age = c.Int(nullable: false),
                        MoisAntecedent = c.Int(nullable: false),
                        Changement = c.Decimal(nullable: false, precision: 19, scale: 2),
                    })
                .PrimaryKey(t => t.IdModificationFuture)
                .ForeignKey("Common.tblCoverage", t => t.CoverageId)
                .Index(t => t.CoverageId);
            
            // Columns without nullable: false are created nullable. Precision 5 with scale 2
            // allows three digits before the point, so 999.99 fits but 1000.00 overflows.
            CreateTable(
                "Common.IEBT2003_Epargne",
                c => new
                    {
                        IdEpargne = c.Int(nullable: false, identity: true),
                        CoverageId = c.Int(nullable: false),
                        VersementMinimumInitial = c.Decimal(precision: 19, scale: 2),
                        ValeurVieillessementInitial = c.Int(),
                        ValeurMaximumContrat = c.Decimal(precision: 19, scale: 2),
                        NombreVersement = c.Int(),
                        PourcentageMinimum = c.Decimal(nullable: false, precision: 5, scale: 2),
                        PourcentageMaximum = c.Decimal(nullable: false, precision: 5, scale: 2),
                        PourcentageDefaut = c.Decimal(nullable: false, precision: 5, scale: 2),
                        DureeMinimum = c.Int(nullable: false),
                        VersementMinimum = c.Decimal(precision: 5, scale: 2),
                        VersementMinimumApresPremiere = c.Boolean(nullable: false),
                        Epargne698 = c.Boolean(nullable: false),
                        EpargneVolontaire = c.Boolean(nullable: false),
                    })
                .PrimaryKey(t => t.IdEpargne);
            
            // IdEpargne is required, so each row must point to an existing IEBT2003_Epargne row.
            CreateTable(
                "Common.IEBT2004_VersementRetrait",
                c => new
                    {
                        IdVersementRetrait = c.Int(nullable: false, identity: true),
                        IdEpargne = c.Int(nullable: false),
                        MoisApres = c.Int(nullable: false),
                        ModeFractionnement = c.Int(nullable: false),
                        Pourcentage = c.Decimal(nullable: false, precision: 19, scale: 2),
                    })
                .PrimaryKey(t => t.IdVersementRetrait)
                .ForeignKey("Common.IEBT2003_Epargne", t => t.IdEpargne)
                .Index(t => t.IdEpargne);
            
            // Placement references both a fund and a policy, each with its own index.
            // ExternalPolicyId is a plain required int with no key or index.
            CreateTable(
                "Common.IEBT2005_Placement",
                c => new
                    {
                        IdPlacement = c.Int(nullable: false, identity: true),
                        IdFonds = c.Int(nullable: false),
                        IdPolice = c.Int(nullable: false),
                        Pourcentage = c.Decimal(nullable: false, precision: 5, scale: 2),
                        ExternalPolicyId = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.IdPlacement)
                .ForeignKey("dbo.IEBT1011_Fonds", t => t.IdFonds)
                .ForeignKey("Common.tblPolicy", t => t.IdPolice)
                .Index(t => t.IdPolice)
                .Index(t => t.IdFonds);
            
            // IdFonds has no identity, so every insert must supply the key itself; the dependent
            // tables below rely on these values.
            CreateTable(
                "dbo.IEBT1011_Fonds",
                c => new
                    {
                        IdFonds = c.Int(nullable: false),
                        CodePlan = c.String(nullable: false, maxLength: 5),
                        Bareme = c.String(nullable: false, maxLength: 1),
                        DateEffective = c.DateTime(nullable: false),
                        DateExpiration = c.DateTime(),
                        CodeCategorie = c.Int(nullable: false),
                        Ordre = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.IdFonds);
            
            // CodeLangue allows two characters and Nom 100. Each row hangs off one fund through
            // IdFonds.
            CreateTable(
                "dbo.IEBT1012_FondsNom",
                c => new
                    {
                        IdFondsNom = c.Int(nullable: false, identity: true),
                        IdFonds = c.Int(nullable: false),
                        CodeLangue = c.String(nullable: false, maxLength: 2),
                        Nom = c.String(nullable: false, maxLength: 100),
                    })
                .PrimaryKey(t => t.IdFondsNom)
                .ForeignKey("dbo.IEBT1011_Fonds", t => t.IdFonds)
                .Index(t => t.IdFonds);
            
            // Repartition uses precision 5 with scale 2. DateExpiration is nullable, while
            // DateEffective is required.
            CreateTable(
                "dbo.IEBT1013_FondsPortefeuille",
                c => new
                    {
                        IdFondsPortefeuille = c.Int(nullable: false, identity: true),
                        IdFonds = c.Int(nullable: false),
                        CodePortefeuille = c.Int(nullable: false),
                        Repartition = c.Decimal(nullable: false, precision: 5, scale: 2),
                        DateEffective = c.DateTime(nullable: false),
                        DateExpiration = c.DateTime(),
                    })
                .PrimaryKey(t => t.IdFondsPortefeuille)
                .ForeignKey("dbo.IEBT1011_Fonds", t => t.IdFonds)
                .Index(t => t.IdFonds);
            
            // These columns are nullable, so rows already in tblPolicy and tblReportOption receive
            // NULL and no default value is needed.
            AddColumn("Common.tblPolicy", "EstPlateformeObsolete", c => c.Boolean());
            AddColumn("Common.tblPolicy", "IdEpargne", c => c.Int());
            AddColumn("dbo.tblReportOption", "TypeGroupe", c => c.Int());
            // The index on the new IdEpargne column is created before the foreign key that uses
            // it.
            CreateIndex("Common.tblPolicy", "IdEpargne");
            AddForeignKey("Common.tblPolicy", "IdEpargne", "Common.IEBT2003_Epargne", "IdEpargne");

            // The helper is given this migration's assembly, and the script is registered by that
            // resource name.
            var script = new ScriptMigrationHelper(typeof(Common_L2).Assembly);

            script.AddScript(
               @"VALVIVIO.IPA.Service.Core.Models.Migrations.Scripts.Initial_SP15.sql"
               );
            // The result is read as a keyed collection; each key yields one SQL text.
            var scripts = script.GetScripts();

            // Sql only queues each text as a migration operation, so the scripts run within this
            // migration after every schema step above.
            foreach (string scriptKey in scripts.Keys)
            {
                string scriptSql;
                scripts.TryGetValue(scriptKey, out scriptSql);
                Sql(scriptSql);
            }
        }
        
        /// <summary>
        /// Down undoes the schema changes made by Up, in dependency order.
        /// </summary>
        public override void Down()
        {
            // Foreign keys go first, because a referenced table or column cannot be dropped while
            // a constraint still points at it.
            DropForeignKey("Common.IEBT2005_Placement", "IdPolice", "Common.tblPolicy");
            DropForeignKey("Common.IEBT2005_Placement", "IdFonds", "dbo.IEBT1011_Fonds");
            DropForeignKey("dbo.IEBT1013_FondsPortefeuille", "IdFonds", "dbo.IEBT1011_Fonds");
            DropForeignKey("dbo.IEBT1012_FondsNom", "IdFonds", "dbo.IEBT1011_Fonds");
            DropForeignKey("Common.IEBT2004_VersementRetrait", "IdEpargne", "Common.IEBT2003_Epargne");
            DropForeignKey("Common.tblPolicy", "IdEpargne", "Common.IEBT2003_Epargne");
            DropForeignKey("Common.IEBT2002_ModificationFuture", "CoverageId", "Common.tblCoverage");
            // Indexes are removed once their constraints are gone.
            DropIndex("dbo.IEBT1013_FondsPortefeuille", new[] { "IdFonds" });
            DropIndex("dbo.IEBT1012_FondsNom", new[] { "IdFonds" });
            DropIndex("Common.IEBT2005_Placement", new[] { "IdFonds" });
            DropIndex("Common.IEBT2005_Placement", new[] { "IdPolice" });
            DropIndex("Common.IEBT2004_VersementRetrait", new[] { "IdEpargne" });
            DropIndex("Common.IEBT2002_ModificationFuture", new[] { "CoverageId" });
            DropIndex("Common.tblPolicy", new[] { "IdEpargne" });
            // IdEpargne can be dropped here because its foreign key and index were removed above.
            DropColumn("dbo.tblReportOption", "TypeGroupe");
            DropColumn("Common.tblPolicy", "IdEpargne");
            DropColumn("Common.tblPolicy", "EstPlateformeObsolete");
            // Child tables are dropped before their parents: IEBT1011_Fonds only after FondsNom
            // and FondsPortefeuille are gone, and Epargne only after VersementRetrait.
            DropTable("dbo.IEBT1013_FondsPortefeuille");
            DropTable("dbo.IEBT1012_FondsNom");
            DropTable("dbo.IEBT1011_Fonds");
            DropTable("Common.IEBT2005_Placement");
            DropTable("Common.IEBT2004_VersementRetrait");
            DropTable("Common.IEBT2003_Epargne");
            DropTable("Common.IEBT2002_ModificationFuture");
        }
    }
}
