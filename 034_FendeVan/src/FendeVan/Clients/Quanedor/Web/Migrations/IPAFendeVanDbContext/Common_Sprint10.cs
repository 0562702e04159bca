/*
 * Applies this migration's schema changes: Up creates the active-product-version table, adds three
 * non-nullable columns and then queues an embedded SQL script, and Down removes the schema changes
 * in reverse order. EF runs the queued operations in the order they were added, so the script runs
 * after the new table and columns exist.
 */
namespace FendeVan.Clients.Quanedor.Web.Migrations.IPAFendeVanDbContext
{
    using System;
    using System.Collections.Generic;
    using System.Data.Entity.Migrations;
    using System.Linq;
    using System.Reflection;
    using FendeVan.Core.Migrations;
    
    public partial class Common_Sprint10 : DbMigration
    {
        public override void Up()
        {
			// The helper is given the assembly that contains this migration, and the script is
			// named by a dotted resource path.
			ScriptMigrationHelper helper = new ScriptMigrationHelper(Assembly.GetExecutingAssembly());
			helper.AddScript("VALVIVIO.IPA.Service.Core.Models.Migrations.Scripts.Initial.sql");

            CreateTable(
                "dbo.IEBT1010_VersionProduitActive",
                c => new
                    {
                        IdVersionProduitActive = c.Int(nullable: false, identity: true),
                        CodePlan = c.String(maxLength: 5),
                        NoVersion = c.Int(nullable: false),
                        DateDebut = c.DateTime(nullable: false),
                    })
                .PrimaryKey(t => t.IdVersionProduitActive);
            
            AddColumn("Common.tblPortfolio", "StatutIllustration", c => c.Int(nullable: false));
            AddColumn("dbo.tblReportOption", "RegleAffichage", c => c.Int(nullable: false));
            AddColumn("dbo.tblReportOption", "EnregistreeDansPreferenceUtilisateur", c => c.Boolean(nullable: false));
			
			IDictionary<string, string> scripts = helper.GetScripts();

			// Each key is fetched by position and its text read through TryGetValue. Passing false
			// for suppressTransaction keeps the script inside the migration's transaction.
			for (int i = 0; i < scripts.Keys.Count; i++)
			{
				string key = scripts.Keys.ElementAt<string>(i);
				string value = "";
				scripts.TryGetValue(key, out value);
				Sql(value, false, null);
			}
        }
        
        public override void Down()
        {
            // Down undoes only the table and columns; nothing here reverses the script.
            DropColumn("dbo.tblReportOption", "EnregistreeDansPreferenceUtilisateur");
            DropColumn("dbo.tblReportOption", "RegleAffichage");
            DropColumn("Common.tblPortfolio", "StatutIllustration");
            DropTable("dbo.IEBT1010_VersionProduitActive");
        }
    }
}
