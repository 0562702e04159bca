/*
 * An Entity Framework 6 code-first migration. Up creates a projection column table and a
 * per-policy table that links policies to those columns in an order. It then adds a nullable
 * column to coverage and queues an SQL script that ships with the assembly. Down removes these
 * schema objects, with dependents first.
 */
namespace FendeVan.Clients.Quanedor.Web.Migrations.IPAFendeVanDbContext
{
    using System;
    using System.Data.Entity.Migrations;
    using FendeVan.Core.Migrations;
    
    public partial class Common_LMG : DbMigration
    {
        public override void Up()
        {
            // This table is created before ProjectionPerso because ProjectionPerso's foreign key
            // references it. It has no foreign keys of its own. RegleAffichage and RegleNote are
            // its only nullable ints.
            CreateTable(
                "dbo.IEBT1017_ColonneProjection",
                c => new
                    {
                        IdColonneProjection = c.Int(nullable: false, identity: true),
                        CodePlateforme = c.Int(nullable: false),
                        Nom = c.String(maxLength: 100),
                        Ordre = c.Int(nullable: false),
                        Format = c.Int(nullable: false),
                        AvecScenario = c.Boolean(nullable: false),
                        RegleAffichage = c.Int(),
                        RegleNote = c.Int(),
                    })
                .PrimaryKey(t => t.IdColonneProjection);
            
            // PoliceId and IdColonneProjection each get a foreign key and an index. CoverageId is
            // stored without either, so the database does not check it against tblCoverage.
            CreateTable(
                "Common.IEBT2007_ProjectionPerso",
                c => new
                    {
                        IdProjectionPerso = c.Int(nullable: false, identity: true),
                        PoliceId = c.Int(nullable: false),
                        CoverageId = c.Int(nullable: false),
                        IdColonneProjection = c.Int(nullable: false),
                        Ordre = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.IdProjectionPerso)
                .ForeignKey("dbo.IEBT1017_ColonneProjection", t => t.IdColonneProjection)
                .ForeignKey("Common.tblPolicy", t => t.PoliceId)
                .Index(t => t.PoliceId)
                .Index(t => t.IdColonneProjection);
            
            // The column is nullable, so existing coverage rows take NULL and need no default
            // value.
            AddColumn("Common.tblCoverage", "CodeProduitSupplementaire", c => c.Int());

            // The helper is built from the assembly that contains this migration, together with
            // the script's resource name.
            ScriptMigrationHelper helper = new ScriptMigrationHelper(typeof(Common_LMG).Assembly);
            helper.AddScript("VALVIVIO.IPA.Service.Core.Models.Migrations.Scripts.Script_LMG.sql");
            var scripts = helper.GetScripts();
            // Sql only queues each script, and the scripts run in order after the preceding
            // operations in Up. So the tables and the new column already exist when a script runs.
            // Each key comes from Keys, so TryGetValue finds its text.
            foreach (var scriptName in scripts.Keys)
            {
                string scriptText;
                scripts.TryGetValue(scriptName, out scriptText);
                this.Sql(scriptText);
            }
        }
        
        public override void Down()
        {
            // The foreign keys and indexes go before the table drops, and ProjectionPerso goes
            // before ColonneProjection, because the child references the parent.
            DropForeignKey("Common.IEBT2007_ProjectionPerso", "PoliceId", "Common.tblPolicy");
            DropForeignKey("Common.IEBT2007_ProjectionPerso", "IdColonneProjection", "dbo.IEBT1017_ColonneProjection");
            DropIndex("Common.IEBT2007_ProjectionPerso", new[] { "IdColonneProjection" });
            DropIndex("Common.IEBT2007_ProjectionPerso", new[] { "PoliceId" });
            DropColumn("Common.tblCoverage", "CodeProduitSupplementaire");
            DropTable("Common.IEBT2007_ProjectionPerso");
            DropTable("dbo.IEBT1017_ColonneProjection");
        }
    }
}
