/*
 * An Entity Framework 6 migration that creates a participation table and adds a nullable reference
 * from each policy to one participation row. It then queues an SQL script that ships with the
 * assembly. Down reverses the schema steps.
 */
namespace FendeVan.Clients.Quanedor.Web.Migrations.IPAFendeVanDbContext
{
    using System;
    using System.Data.Entity.Migrations;
    using FendeVan.Core.Migrations;
    
    public partial class Common_Sprint_16 : DbMigration
    {
        public override void Up()
        {
            // The participation table keeps a PoliceId but has no foreign key. The enforced link
            // runs the other way, through tblPolicy.IdParticipation. Valeur, at precision 5 and
            // scale 2, holds values up to 999.99.
            CreateTable(
                "Common.IEBT2006_Participation",
                c => new
                    {
                        IdParticipation = c.Int(nullable: false, identity: true),
                        PoliceId = c.Int(nullable: false),
                        Participation = c.String(),
                        Dividende = c.Decimal(precision: 19, scale: 2),
                        EstApplique = c.Boolean(),
                        IdProrata = c.Int(nullable: false),
                        IdTypeParticipation = c.Int(),
                        IdTypeApplication = c.Int(),
                        Valeur = c.Decimal(nullable: false, precision: 5, scale: 2),
                    })
                .PrimaryKey(t => t.IdParticipation);
            
            // The column is nullable, so existing policies stay valid with no participation. The
            // index and the foreign key come after the column they use.
            AddColumn("Common.tblPolicy", "IdParticipation", c => c.Int());
            CreateIndex("Common.tblPolicy", "IdParticipation");
            AddForeignKey("Common.tblPolicy", "IdParticipation", "Common.IEBT2006_Participation", "IdParticipation");
            // As in the other migration, the script runs after the new column and its foreign key
            // exist.
            ScriptMigrationHelper helper = new ScriptMigrationHelper(typeof(Common_Sprint_16).Assembly);
                helper.AddScript("VALVIVIO.IPA.Service.Core.Models.Migrations.Scripts.L3.sql");
                var scripts = helper.GetScripts();
                foreach (var scriptName in scripts.Keys)
                {
                    string scriptText;
                    scripts.TryGetValue(scriptName, out scriptText);
                    this.Sql(scriptText);
                }
        }
        
        public override void Down()
        {
            // The foreign key is dropped first, then the index and the column, and the table last,
            // because tblPolicy referenced it.
            DropForeignKey("Common.tblPolicy", "IdParticipation", "Common.IEBT2006_Participation");
            DropIndex("Common.tblPolicy", new[] { "IdParticipation" });
            DropColumn("Common.tblPolicy", "IdParticipation");
            DropTable("Common.IEBT2006_Participation");
        }
    }
}
